namespace Galrorex.Infrastructure.ViewModel
{
    /// <summary>
    /// View model placed in a view's DataContext.
    /// </summary>
    public interface IController
    {
    }
}
