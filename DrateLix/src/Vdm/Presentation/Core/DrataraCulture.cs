using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Dratara.Vdm.Presentation.Core
{
    /// <summary>
    /// UI culture of the program and the forms that follow it
    /// </summary>
    public class DrataraCulture
    {
        public static readonly DrataraCulture Instace = new DrataraCulture();

        private readonly List<BaseDialogForm> _observers = new List<BaseDialogForm>();

        public void RegisterObserver(BaseDialogForm form)
        {
            _observers.Add(form);
        }

        public void UnregisterObserver(BaseDialogForm form)
        {
            _observers.Remove(form);
        }

        /// <summary>
        /// Sets the UI culture of the thread and updates the texts of every registered form
        /// </summary>
        public CultureInfo UICulture
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
            set
            {
                Thread.CurrentThread.CurrentUICulture = value;
                foreach (var form in _observers.ToArray())
                {
                    form.UpdateResource();
                }
            }
        }

        /// <summary>
        /// Turns a resource text into a label text: "Device" gives "Device:"
        /// </summary>
        public static string UpdateLabel(string text)
        {
            return text + ":";
        }
    }
}
