// Stand-in for the Silverlight runtime and its browser plug-in, which cannot be had here: only what
// the page, its XAML and the example call. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public enum TextAlignment
    {
        Left,
        Center,
        Right
    }

    public enum TextWrapping
    {
        NoWrap,
        Wrap
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            this.ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; private set; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class PropertyPath
    {
        public PropertyPath(string path)
        {
            this.Path = path;
        }

        public string Path { get; private set; }
    }

    public class Application
    {
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string TelerikNamespace = "http://schemas.telerik.com/2008/xaml/presentation";

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        /// <summary>
        /// The plug-in's part: raises Startup, then runs the dispatcher's queue until it is empty.
        /// </summary>
        public void Run()
        {
            this.Invoke(delegate
            {
                if (this.Startup != null)
                {
                    this.Startup(this, new StartupEventArgs());
                }
            });
            Action work;
            while ((work = Deployment.Current.Dispatcher.Dequeue()) != null)
            {
                this.Invoke(work);
            }
        }

        public void Shutdown()
        {
            if (this.Exit != null)
            {
                this.Exit(this, EventArgs.Empty);
            }
        }

        private void Invoke(Action work)
        {
            try
            {
                work();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(exception);
                if (this.UnhandledException != null)
                {
                    this.UnhandledException(this, args);
                }
                // Silverlight hands an exception left unhandled to the plug-in's error reporting
                // and does not rethrow it. This stub rethrows it out of Run to the caller.
                if (!args.Handled)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Loads the embedded XAML that "/Assembly;component/File.xaml" names onto the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Assembly assembly = Assembly.Load(parts[0]);
            XElement root = XDocument.Load(assembly.GetManifestResourceStream(parts[1])).Root;
            Load(component, root, component as FrameworkElement);
        }

        private static void Load(object target, XElement element, FrameworkElement scope)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration)
                {
                    continue;
                }
                if (attribute.Name.NamespaceName == XamlNamespace)
                {
                    if (attribute.Name.LocalName == "Name")
                    {
                        scope.Names[attribute.Value] = target;
                    }
                    continue;
                }
                PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
                if (attribute.Value.StartsWith("{Binding "))
                {
                    string path = attribute.Value.Substring(9, attribute.Value.Length - 10).Trim();
                    ((FrameworkElement)target).SetBinding(property, new Binding() { Path = new PropertyPath(path) });
                }
                else
                {
                    property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value));
                }
            }
            foreach (XElement child in element.Elements())
            {
                // A property element such as Application.Resources holds nothing to load here.
                if (child.Name.LocalName.Contains('.'))
                {
                    continue;
                }
                string space = child.Name.NamespaceName == TelerikNamespace ? "Telerik.Windows.Controls." : "System.Windows.Controls.";
                FrameworkElement parent = (FrameworkElement)target;
                FrameworkElement created = (FrameworkElement)Activator.CreateInstance(typeof(Application).Assembly.GetType(space + child.Name.LocalName));
                created.Parent = parent;
                parent.Elements.Add(created);
                Grid grid = parent as Grid;
                if (grid != null)
                {
                    grid.Children.Add(created);
                }
                else
                {
                    ((UserControl)parent).Content = created;
                }
                Load(created, child, scope);
            }
        }
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        internal readonly List<FrameworkElement> Elements = new List<FrameworkElement>();
        internal FrameworkElement Parent;
        private readonly List<BindingExpression> bindings = new List<BindingExpression>();
        private object dataContext;

        /// <summary>
        /// The element's own DataContext, else its parent's; setting it updates the bindings below.
        /// </summary>
        public object DataContext
        {
            get
            {
                if (this.dataContext == null && this.Parent != null)
                {
                    return this.Parent.DataContext;
                }
                return this.dataContext;
            }
            set
            {
                this.dataContext = value;
                this.UpdateBindings();
            }
        }

        /// <summary>
        /// Names is filled only on the element passed to LoadComponent, so in this stub only that
        /// root finds the names in its XAML. In Silverlight, FindName on any element in the same
        /// XAML namescope finds them.
        /// </summary>
        public object FindName(string name)
        {
            object found;
            this.Names.TryGetValue(name, out found);
            return found;
        }

        internal void SetBinding(PropertyInfo property, Binding binding)
        {
            BindingExpression expression = new BindingExpression(this, property, binding.Path.Path);
            this.bindings.Add(expression);
            expression.Attach(this.DataContext);
        }

        private void UpdateBindings()
        {
            foreach (BindingExpression expression in this.bindings)
            {
                expression.Attach(this.DataContext);
            }
            foreach (FrameworkElement element in this.Elements)
            {
                element.UpdateBindings();
            }
        }
    }

    /// <summary>
    /// Keeps a property of the target equal to the path's value on the source, following the
    /// source's PropertyChanged.
    /// </summary>
    internal class BindingExpression
    {
        private readonly object target;
        private readonly PropertyInfo property;
        private readonly string path;
        private object source;

        public BindingExpression(object target, PropertyInfo property, string path)
        {
            this.target = target;
            this.property = property;
            this.path = path;
        }

        public void Attach(object newSource)
        {
            INotifyPropertyChanged notifier = this.source as INotifyPropertyChanged;
            if (notifier != null)
            {
                notifier.PropertyChanged -= this.OnPropertyChanged;
            }
            this.source = newSource;
            notifier = newSource as INotifyPropertyChanged;
            if (notifier != null)
            {
                notifier.PropertyChanged += this.OnPropertyChanged;
            }
            this.Update();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == this.path)
            {
                this.Update();
            }
        }

        private void Update()
        {
            object value = null;
            if (this.source != null)
            {
                // A path the source lacks makes GetProperty give null here, so this line throws. A
                // Silverlight binding leaves the target unset and reports the failure only as
                // debug output.
                value = this.source.GetType().GetProperty(this.path).GetValue(this.source);
            }
            this.property.SetValue(this.target, value);
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        /// <summary>
        /// Background is a plain string here, where Silverlight uses a Brush, so the string
        /// converter stores the XAML value exactly as written.
        /// </summary>
        public string Background { get; set; }

        public List<UIElement> Children { get; } = new List<UIElement>();
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public PropertyPath Path { get; set; }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// In Silverlight, BeginInvoke returns a DispatcherOperation and the UI thread runs the
        /// work. This stub returns nothing and only queues the work, which Application.Run then
        /// runs in order, each item through the same exception routing as Startup.
        /// </summary>
        public void BeginInvoke(Action work)
        {
            this.queue.Enqueue(work);
        }

        internal Action Dequeue()
        {
            if (this.queue.Count == 0)
            {
                return null;
            }
            return this.queue.Dequeue();
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// No browser runs here: the script goes to standard error, where a browser shows the error.
        /// </summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

// Namespaces that the page's using directives name but take nothing from.
namespace System.Windows.Documents
{
    internal class Placeholder
    {
    }
}

namespace System.Windows.Ink
{
    internal class Placeholder
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Placeholder
    {
    }
}

namespace System.Windows.Shapes
{
    internal class Placeholder
    {
    }
}
