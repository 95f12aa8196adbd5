namespace Galrorex.Infrastructure.ViewModel
{
    /// <summary>
    /// Controller for views derived from UserControlViewExt.
    /// </summary>
    public class ControllerExt : Controller
    {
    }
}
