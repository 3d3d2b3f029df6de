namespace TesteIntegracao {
    
    
    public partial class TesteIntegracao {
        protected global::System.Web.UI.WebControls.TextBox txtURL;
        protected global::System.Web.UI.WebControls.TextBox txtKey;
        protected global::System.Web.UI.WebControls.Button BtnContexto;
        protected global::System.Web.UI.WebControls.Button BtnClear;
        protected global::System.Web.UI.WebControls.Label lblResultado;
        protected global::System.Web.UI.WebControls.Literal litResultado;
    }
}
