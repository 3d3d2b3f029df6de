namespace TesteIntegracao {
    
    
    public partial class ViewSwitcher {
    }
}
