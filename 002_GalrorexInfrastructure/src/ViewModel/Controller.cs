using System.ComponentModel;

namespace Galrorex.Infrastructure.ViewModel
{
    /// <summary>
    /// Controller base class; property changes it raises bubble to its view's UpdateInterface.
    /// </summary>
    public class Controller : IController, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The view this controller is bound to, set by the view's Controller setter.
        /// </summary>
        public IView View { get; set; }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
            if (View != null)
                View.UpdateInterface();
        }
    }
}
