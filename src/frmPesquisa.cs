/*
 * Runs a product search against a SOAP web service and shows the leaflet page of the product the
 * user picks. The search criteria and the chosen product code live in static fields of Publicas,
 * so frmPesquisa and frmBula share them across activity changes. frmPesquisa runs one query per
 * criterion that is filled in, lists the product names and stores the code of the tapped row.
 * frmBula then fetches the HTML for that code, writes it to a local file and loads it into a
 * WebView, so a row must be tapped before the consult button is pressed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;
using System.IO;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.OS;

namespace CPVS
{
    /// <summary>
    /// Static holder for data passed between screens; Laboratorio and PrincipioAtivo count as unset
    /// when they equal "Selecione", while Produto and Indicacao count as unset when they are blank.
    /// </summary>
    internal class Publicas
    {
        public Publicas()
        {
        }
        public static string Laboratorio = "";
        public static string PrincipioAtivo = "";
        public static string Indicacao = "";
        public static string Produto = "";
        public static string ProdutoBula = "";
        public static string Resposta = "";
    }
    [Activity(Label = "CPVS", NoHistory = false)]
    public class frmPesquisa : Activity
    {
        /// <summary>
        /// Holds the rows of the latest search, so the click handler can map a tapped name back to
        /// its codproduto.
        /// </summary>
        DataSet Result = new DataSet();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.frmPesquisa);
            
            //BOTÃO VOLTAR
            Button btnVoltar = FindViewById<Button>(Resource.Id.btnVoltar);
            // Returns to frmOpcoes and clears the criteria; ProdutoBula is left as it was.
            btnVoltar.Click += delegate
            {
                Intent it = new Intent(this, typeof(frmOpcoes));

                StartActivity(it);

                Publicas.Indicacao = "";
                Publicas.Laboratorio = "";
                Publicas.Produto = "";
                Publicas.PrincipioAtivo = "";
                this.Finish();
            };
            PesquisarDados();

        }
        /// <summary>
        /// Each criterion that is set runs its own query, in the order 1 to 4, and each query
        /// replaces Result and the list; with both Produto and PrincipioAtivo set, query 4 runs
        /// last and its rows are the ones shown.
        /// </summary>
        private void PesquisarDados()//CONSULTA OPÇÕES LEVANTANDO DO WEBSERVICE
        {
            if (Publicas.Produto.Trim() != "")
            {
                PesquisaProduto("1");
            }
            if (Publicas.Laboratorio.Trim() != "Selecione")
            {
                PesquisaProduto("2");
            }
            if (Publicas.Indicacao.Trim() != "")
            {
                PesquisaProduto("3");
            }
            if (Publicas.PrincipioAtivo.Trim() != "Selecione")
            {
                PesquisaProduto("4");
            }
            
        }
        private void PesquisaProduto(string Opcao)
        {
            Button btnConsulta = FindViewById<Button>(Resource.Id.btnConsultaM);
            // Removing the handler before adding it keeps a single subscription even though this
            // method can run up to four times in one OnCreate.
            btnConsulta.Click -= btnConsulta_Click;
            btnConsulta.Click += btnConsulta_Click;
            //LIMPA TABELAS
            Result.Clear();

            //WEBSERVICE
            CPVS.MyWebService.wsMobile servico = new CPVS.MyWebService.wsMobile();
            servico.Url = "http://www.vetcatalog.example/webmobile/wsmobile.asmx";

            //CARREGA PRODUTOS
            if (Opcao == "1")
            {
                Result = servico.ListaProdutosD(Publicas.Produto);

            }
            //CARREGA LABORATÓRIOS
            if (Opcao == "2")
            {
                Result = servico.ListaProdutosPorLaboratorioD(Publicas.Laboratorio);

            }
            //CARREGA INDICAÇÃO
            if (Opcao == "3")
            {
                Result = servico.ListaProdutosPorIndicacaoD(Publicas.Indicacao);
            }

            //CARREGA PRINCIPIO ATIVO
            if (Opcao == "4")
            {
                Result = servico.ListaProdutosPorPrincpioAtivoD(Publicas.PrincipioAtivo);

            }
            // With no rows, the alert is shown and the method returns before the adapter is set,
            // so the ListView keeps whatever it held before.
            if (Result.Tables[0].Rows.Count == 0)
            {
                ShowAlert("Pesquisa", "Não foi encontrado nenhum produto no CPVS.");
                return;
            }


            int I;
            List<string> items = new List<string>();
            // The list positions follow the table row order, one "nome" per row.
            for (I = 0; I < Result.Tables[0].Rows.Count; I++)
            {
                items.Add(Result.Tables[0].Rows[I]["nome"].ToString());
            }

            ListView listview = FindViewById<ListView>(Resource.Id.list);
            ArrayAdapter<string> adp =
                    new ArrayAdapter<string>(this,
                    Android.Resource.Layout.SimpleListItemChecked, items);


            // Single choice mode together with the checked item layout marks the tapped row.
            listview.ChoiceMode = Android.Widget.ChoiceMode.Single;
            // Same remove-then-add pattern as the button, so one tap runs the handler only once.
            listview.ItemClick -= listview_ItemSelected;
            listview.ItemClick += listview_ItemSelected;
            adp.SetDropDownViewResource(Android.Resource.Layout.SimpleListItemChecked);
            listview.Adapter = adp;
        }
        void listview_ItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            //RecuperaNomePosicao
            var listView = (ListView)sender;
            {
                // Formatting the adapter item yields its text, which is the product name placed
                // there by PesquisaProduto.
                string nome = string.Format("{0}", listView.GetItemAtPosition(e.Position));


                // The match is made by name, not by position, and the loop does not stop at the
                // first hit; if two rows share the name "X", the codproduto of the later row ends
                // up in ProdutoBula.
                for (int i = 0; i < Result.Tables[0].Rows.Count; i++)
                {
                    if (Result.Tables[0].Rows[i]["nome"].ToString() == nome)
                    {
                        Publicas.ProdutoBula = Result.Tables[0].Rows[i]["codproduto"].ToString();
                    }
                }
                return;
            }
        }
        /// <summary>
        /// frmBula reads Publicas.ProdutoBula on creation, so the leaflet shown is for the last row
        /// tapped.
        /// </summary>
        private void btnConsulta_Click(object sender, System.EventArgs e)
        {
            Intent it = new Intent(this, typeof(frmBula));
            StartActivity(it);
            this.Finish();


        }
        /// <summary>
        /// The back key asks whether to quit the app instead of returning to the previous screen.
        /// </summary>
        public override void OnBackPressed()
        {
            ShowAlertSN("CPVS", "Finaliza o Aplicativo?");
        }
        public void ShowAlert(string titulo, string message)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            AlertDialog dialog = alert.Create();
            dialog.SetTitle(titulo);
            dialog.SetIcon(Android.Resource.Drawable.IcDialogAlert);
            dialog.SetMessage(message);
            dialog.SetButton("OK", (s, EventArgs) =>
            {
                return;
            });
            dialog.Show();
        }
        public void ShowAlertSN(string titulo, string message)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            AlertDialog dialog = alert.Create();
            dialog.SetTitle(titulo);
            dialog.SetIcon(Android.Resource.Drawable.IcMenuInfoDetails);
            dialog.SetMessage(message);
            dialog.SetButton("Sim", (s, EventArgs) =>
            {


                // Choosing "Sim" ends the whole app process, not just this activity.
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                return;
            });
            dialog.SetButton2("Não", (s, EventArgs) =>
            {
                return;
            });
            dialog.Show();
        }


    }
    [Activity(Label = "CPVS", NoHistory = false)]
    public class frmBula : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.frmBulas);
            //VOLTAR
            Button btnVoltar = FindViewById<Button>(Resource.Id.btnVoltar);
            btnVoltar.Click += delegate
            {

                // The new frmPesquisa reruns its search from the criteria still held in Publicas,
                // so the same list comes back.
                Intent it = new Intent(this, typeof(frmPesquisa));
                StartActivity(it);
                Finish();

            };

            MostraWeb();
        }
        private void MostraWeb()
        {

            CPVS.MyWebService.wsMobile servico = new CPVS.MyWebService.wsMobile();
            servico.Url = "http://www.vetcatalog.example/webmobile/wsmobile.asmx";
            // The service returns the leaflet as a string for the code stored by the search
            // screen's item click.
            var website = servico.DadosProdutoCodigo(Publicas.ProdutoBula);

            // The file goes in the app's Personal folder under a fixed name, so each leaflet
            // overwrites the previous one.
            string extStorePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string path = System.IO.Path.Combine(extStorePath, "bula.htm");
            System.IO.File.WriteAllText(path, website);
            var webview = FindViewById<WebView>(Resource.Id.webView1);
            // The WebView loads the saved file through a file URL rather than from the string
            // directly.
            webview.LoadUrl("file:///" + path);
        }
        public override void OnBackPressed()
        {
            ShowAlertSN("CPVS", "Finaliza o Aplicativo?");
        }
        public void ShowAlert(string titulo, string message)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            AlertDialog dialog = alert.Create();
            dialog.SetTitle(titulo);
            dialog.SetIcon(Android.Resource.Drawable.IcDialogAlert);
            dialog.SetMessage(message);
            dialog.SetButton("OK", (s, EventArgs) =>
            {
                return;
            });
            dialog.Show();
        }
        public void ShowAlertSN(string titulo, string message)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            AlertDialog dialog = alert.Create();
            dialog.SetTitle(titulo);
            dialog.SetIcon(Android.Resource.Drawable.IcMenuInfoDetails);
            dialog.SetMessage(message);
            dialog.SetButton("Sim", (s, EventArgs) =>
            {


                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                return;
            });
            dialog.SetButton2("Não", (s, EventArgs) =>
            {
                return;
            });
            dialog.Show();
        }
    }

}
