namespace TesteIntegracao {
    
    
    public partial class _Default {
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
