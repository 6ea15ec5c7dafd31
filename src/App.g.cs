// What the Silverlight build generates from App.xaml: InitializeComponent, which loads it.
using System;
using System.Windows;

namespace SilverlightApplication19
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightApplication19;component/App.xaml", UriKind.Relative));
        }
    }
}
