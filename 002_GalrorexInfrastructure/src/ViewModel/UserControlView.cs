using System;
using System.Windows;
using System.Windows.Controls;

namespace Galrorex.Infrastructure.ViewModel
{
    /// <summary>
    /// UserControlView base class used to create all WPF views. Derived from the Microsoft WPF user control
    /// class.
    /// </summary>
    public class UserControlView : UserControl, IView
    {
        #region properties
        /// <summary>
        /// Get the controller associated with the current view
        /// </summary>
        public static readonly DependencyProperty ControllerProperty = DependencyProperty.Register("Galrorex.Infrastructure.ViewModel.UserControlView.Controller", typeof(object), typeof(UserControlView), new UIPropertyMetadata(null));


        /// <summary>
        /// Get accessor for our Controller
        /// </summary>
        /// <param name="obj">Instance of a UIElement</param>
        /// <returns>A Controller object.</returns>
        public static object GetController(UIElement obj)
        {
            // Reads the value stored by the Controller setter; an element whose Controller was
            // never set returns null, the registered default.
            return obj.GetValue(UserControlView.ControllerProperty);
        }

        /// <summary>
        /// Set accessor for our controller
        /// </summary>
        /// <param name="obj">Instance of a UIElement</param>
        /// <param name="value">Our Controller object</param>
        public static void SetController(UIElement obj, object value)
        {
            (( UserControlView)obj).Controller = value as Controller;
        }
        #endregion
        #region Constructor(s)
        /// <summary>
        /// Default constructor
        /// </summary>
        public UserControlView()
        {
        }

        /// <summary>
        /// Constructor accepting a view model
        /// </summary>
        /// <param name="viewModel">A IController view model to place in the view's DataContext</param>
        public UserControlView(IController viewModel)
        {
            // Goes through the virtual setter, so a derived override of Controller runs during
            // base construction.
            Controller = viewModel;
        }
        #endregion
        #region IView properties
        /// <summary>
        /// Associate view such that Controller implements INotifyPropertyChanged and bubbles to this view
        /// </summary>
        public virtual object Controller
        {
            // The getter reads DataContext, so code that writes IView.DataContext directly changes
            // what Controller returns without passing the type check.
            get { return DataContext; }
            set
            {
                // Only Controller-derived objects are accepted, so null also throws here and a
                // view can never be reset to an empty controller through this setter.
                if (!(value is Controller))
                    throw new ArgumentException("The value assigned must be derived from Controller");
                // The dependency property is set first so GetController reads the same object that
                // becomes the DataContext, keeping binding and back-reference in step.
                SetValue(UserControlView.ControllerProperty, value);
                DataContext = value;
                ((Controller)value).View = this;
            }
        }

        /// <summary>
        /// UpdateInterface override. Controller level bubbles property changes here
        /// </summary>
        public virtual void UpdateInterface()
        {

        }

        /// <summary>
        /// Close. Required
        /// </summary>
        public virtual void Close()
        {

        }

        /// <summary>
        /// Explicit implementation lets callers holding only an IView reach the WPF DataContext
        /// without the Controller type check.
        /// </summary>
        object IView.DataContext
        {
            get
            {
                return DataContext;
            }
            set
            {
                DataContext = value;
            }
        }
        #endregion
    }
}
