/*
 * Page that runs the context lookup as soon as it loads, taking the session key from the key query
 * parameter and the service base from the urlBase app setting. The constructor builds the
 * GetSession template before any request handling, and Page_Load fills the label with the record
 * HTML or an encoded error alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
namespace TesteIntegracao
{
    public partial class TesteURLExterna : Page
    {
        private string urlGetSession = string.Empty;
        private string urlBase = string.Empty;

        public TesteURLExterna()
        {
            try
            {
                // A missing setting throws here, and the catch swaps in a built-in base; the same
                // fallback applies to any error while reading configuration.
                urlBase = System.Configuration.ConfigurationManager.AppSettings["urlBase"] ?? throw new ConfigurationErrorsException("urlBase");
            }
            catch
            {
                urlBase = "http://localhost/FRAMEHTML";
            }            

            // Template with {0} for the key, filled in by GetURL.
            urlGetSession = urlBase + "/rm/api/VALRELINEducacional/GetSession?key={0}";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                Contexto contexto = new Contexto();
                string strResult = contexto.RetornaContexto(GetURL());

                lblResultado.Visible = true;

                if (strResult == null)
                    lblResultado.Text = "<div class='alert alert-danger' role='alert'>Contexto não encontrado</div>";
                else
                    lblResultado.Text = strResult;
            }
            catch (Exception ex)
            {
                lblResultado.Text = string.Format("<div class='alert alert-danger' role='alert'>Ocorreu um erro: {0}</div>", HttpUtility.HtmlEncode(ex.Message));
            }

        }

        /// <summary>
        /// Monta a URL do GetSession.
        /// </summary>       
        /// <returns>URL do GetSession.</returns>
        private string GetURL()
        {
            return string.Format(urlGetSession, GetKey());
        }

        /// <summary>
        /// Validação do Session Key.
        /// </summary>       
        /// <returns>Session Key.</returns>
        private string GetKey()
        {
            // An absent parameter gives null and an empty one gives an empty string; both throw,
            // and Page_Load shows the message as an error alert.
            string _key = Request.QueryString["key"];
            if (string.IsNullOrEmpty(_key) || _key.Length == 0)
                throw new Exception("O parâmetro Key não está presente na URL.");

            return _key;
        }
    }

}
