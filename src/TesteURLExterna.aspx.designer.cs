namespace TesteIntegracao {
    
    
    public partial class TesteURLExterna {
        protected global::System.Web.UI.WebControls.Label lblResultado;
    }
}
