// What the Silverlight build generates from MainPage.xaml: the x:Name fields and InitializeComponent.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SilverlightApplication19
{
    public partial class MainPage
    {
        internal Grid LayoutRoot;
        internal RadGridView uxTestGrid;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightApplication19;component/MainPage.xaml", UriKind.Relative));
            this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
            this.uxTestGrid = (RadGridView)this.FindName("uxTestGrid");
        }
    }
}
