/*
 * Search form and launcher screen of the app. It fills two spinners with fixed choices. When the
 * search button is pressed, it copies the product text, the selected laboratory, the indication
 * text and the selected active ingredient into Publicas, then opens frmPesquisa. The values travel
 * through these shared static fields, not through the Intent, which carries no extras.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace CPVS
{
    [Activity(Label = "CPVS", MainLauncher = true)]
    public class frmOpcoes : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.frmOpcoes);
            Spinner spnLaboratorio = FindViewById<Spinner>(Resource.Id.spnLaboratorio);
            // Index 0, Selecione, is selected by default, so it is the value stored when the user
            // picks nothing.
            spnLaboratorio.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, new[] { "Selecione", "Agropec", "Vetbras" });
            Spinner spnPrincipioAtivo = FindViewById<Spinner>(Resource.Id.spnPrincipioAtivo);
            spnPrincipioAtivo.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, new[] { "Selecione", "Abamectina", "Ivermectina" });
            //BOTÃO PESQUISAR
            FindViewById<Button>(Resource.Id.btnPesquisar).Click += delegate
            {
                Publicas.Produto = FindViewById<EditText>(Resource.Id.txtProduto).Text;
                Publicas.Laboratorio = spnLaboratorio.SelectedItem.ToString();
                Publicas.Indicacao = FindViewById<EditText>(Resource.Id.txtIndicacao).Text;
                Publicas.PrincipioAtivo = spnPrincipioAtivo.SelectedItem.ToString();
                StartActivity(new Intent(this, typeof(frmPesquisa)));
            };
        }
    }
}
