namespace TesteIntegracao {
    
    
    public partial class About {
    }
}
