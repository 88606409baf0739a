namespace CPVS
{
    public class Resource
    {
        public class Id
        {
            public const int btnVoltar = 0x7f030000, webView1 = 0x7f030001, txtProduto = 0x7f030002,
                spnLaboratorio = 0x7f030003, txtIndicacao = 0x7f030004, spnPrincipioAtivo = 0x7f030005,
                btnPesquisar = 0x7f030006, list = 0x7f030007, btnConsultaM = 0x7f030008;
        }
        public class Layout
        {
            public const int frmBulas = 0x7f020000, frmOpcoes = 0x7f020001, frmPesquisa = 0x7f020002;
        }
    }
}
