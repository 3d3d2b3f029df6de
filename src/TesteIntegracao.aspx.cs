/*
 * Page that takes a base URL and a session key typed by the user, builds the GetSession address
 * and shows the HTML from Contexto in a label. Validation failures and service errors are raised
 * as exceptions and shown as an encoded danger alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TesteIntegracao
{
    public partial class TesteIntegracao : Page
    {
        /// <summary>
        /// Template that GetURL replaces once the URL field is validated; {0} receives the key.
        /// </summary>
        private string urlGetSession = "http://localhost:8080/rm/api/VALRELINEducacional/GetSession?key={0}";
        protected void BtnContexto_Click(object sender, EventArgs e)
        {
            try
            {
                Contexto contexto = new Contexto();
                string strResult = contexto.RetornaContexto(GetURL());

                lblResultado.Visible = true;

                if (strResult == null)
                    lblResultado.Text = "<div class='alert alert-danger' role='alert'>Contexto não encontrado</div> ";
                else
                    lblResultado.Text = strResult;
            }
            catch (Exception ex)
            {
                // The message is HTML-encoded because the label renders its Text as markup.
                lblResultado.Text = string.Format("<div class='alert alert-danger' role='alert'>{0}</div>", HttpUtility.HtmlEncode(ex.Message));
            }
        }

        /// <summary>
        /// Clears only the key box; the URL and any shown result remain.
        /// </summary>
        protected void BtnClear_Click(object sender, EventArgs e)
        {
            txtKey.Text = string.Empty;
        }      

        /// <summary>
        /// Monta a URL do GetSession.
        /// </summary>       
        /// <returns>URL do GetSession.</returns>
        private string GetURL()
        {
            if (txtURL.Text.Trim() == string.Empty)
                throw new Exception("Preencha a URL.");

            if (txtKey.Text.Trim() == string.Empty)
                throw new Exception("Preencha a Session Key.");

            // The URL field has passed the empty check above, so this always replaces the
            // template; e.g. base X with key abc gives X/GetSession?key=abc.
            if (txtURL.Text != string.Empty)
                urlGetSession = txtURL.Text + "/GetSession?key={0}";

            return string.Format(urlGetSession, GetKey());
        }

        /// <summary>
        /// Validação do Session Key.
        /// </summary>       
        /// <returns>Session Key.</returns>
        private string GetKey()
        {
            string _key = txtKey.Text.Trim();
            if (string.IsNullOrEmpty(_key) || _key.Length == 0 || _key == string.Empty)
                throw new Exception("O parâmetro Key não foi informado.");

            return _key;
        }

    }
}
