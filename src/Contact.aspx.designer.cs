namespace TesteIntegracao {
    
    
    public partial class Contact {
    }
}
