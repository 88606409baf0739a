/*
 * Client proxy for a SOAP web service in the tempuri.org namespace. Each method sends one
 * document-style call named after itself, carrying its single string argument, and casts the first
 * value of the reply to a DataSet of products or, for DadosProdutoCodigo, to a string.
 */
namespace CPVS.MyWebService
{
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [WebServiceBinding(Namespace = "http://tempuri.org/")]
    public class wsMobile : SoapHttpClientProtocol
    {
        /// <summary>
        /// Invoke returns the reply's values in order, and element zero is the result. The cast is
        /// unchecked, so a reply of another type throws InvalidCastException.
        /// </summary>
        [SoapDocumentMethod] public DataSet ListaProdutosD(string nome) => (DataSet)Invoke("ListaProdutosD", new object[] { nome })[0];
        [SoapDocumentMethod] public DataSet ListaProdutosPorLaboratorioD(string laboratorio) => (DataSet)Invoke("ListaProdutosPorLaboratorioD", new object[] { laboratorio })[0];
        [SoapDocumentMethod] public DataSet ListaProdutosPorIndicacaoD(string indicacao) => (DataSet)Invoke("ListaProdutosPorIndicacaoD", new object[] { indicacao })[0];
        [SoapDocumentMethod] public DataSet ListaProdutosPorPrincpioAtivoD(string principioativo) => (DataSet)Invoke("ListaProdutosPorPrincpioAtivoD", new object[] { principioativo })[0];
        [SoapDocumentMethod] public string DadosProdutoCodigo(string codproduto) => (string)Invoke("DadosProdutoCodigo", new object[] { codproduto })[0];
    }
}
