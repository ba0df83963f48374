namespace WebApplication3 {
    
    
    public partial class WebForm1 {
    }
}
