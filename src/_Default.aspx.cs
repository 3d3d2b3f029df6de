/*
 * Start page whose two buttons redirect either to the page driven by typed input or to the page
 * that reads its key from the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TesteIntegracao
{
    public partial class _Default : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("TesteIntegracao.aspx");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("TesteURLExterna.aspx");
        }

    }
}
