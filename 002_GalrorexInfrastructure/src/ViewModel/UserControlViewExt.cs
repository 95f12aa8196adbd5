using Galrorex.Infrastructure.IOC;

namespace Galrorex.Infrastructure.ViewModel
{
    /// <summary>
    /// UserControlView base class used to create all WPF views. Derived from the Microsoft WPF user control
    /// class.
    /// </summary>
    public class UserControlViewExt : UserControlView
    {
        /// <summary>
        /// Left null by the constructors that take no container, so derived views must check before
        /// use.
        /// </summary>
        protected IIoC IOC;

        /// <summary>
        /// Default constructor
        /// </summary>
        public UserControlViewExt()
        {
        }

        public UserControlViewExt(IIoC ioc)
        {
            IOC = ioc;
        }
        /// <summary>
        /// Constructor accepting a view model
        /// </summary>
        /// <param name="controller">A IController view model to place in the view's DataContext</param>
        public UserControlViewExt(ControllerExt controller)
        {
            Controller = controller;
        }

        public UserControlViewExt(IIoC ioc, ControllerExt controller)
        {
            IOC = ioc;
            // The container is stored before the controller is assigned, so it is already
            // available when the Controller setter runs.
            Controller = controller;
        }

    }
}
