namespace Galrorex.Infrastructure.ViewModel
{
    /// <summary>
    /// A view bound to a controller.
    /// </summary>
    public interface IView
    {
        object Controller { get; set; }

        void UpdateInterface();

        void Close();

        object DataContext { get; set; }
    }
}
