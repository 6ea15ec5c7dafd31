// Stand-in for Telerik's RadGridView, which cannot be had here: it holds rows, columns and
// descriptors, and draws, sorts, filters and groups nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadGridView : Control
    {
        public IEnumerable ItemsSource { get; set; }

        public List<GridViewDataColumn> Columns { get; } = new List<GridViewDataColumn>();

        public List<object> FilterDescriptors { get; } = new List<object>();

        public List<object> SortDescriptors { get; } = new List<object>();

        public List<object> GroupDescriptors { get; } = new List<object>();

        /// <summary>
        /// Nothing is drawn here, so there is no refresh to defer.
        /// </summary>
        public IDisposable DeferRefresh()
        {
            return new Deferral();
        }

        private class Deferral : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }

    public class GridViewDataColumn
    {
        public object Header { get; set; }

        public double Width { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public TextWrapping TextWrapping { get; set; }

        public Type DataType { get; set; }

        public bool IsReadOnly { get; set; }

        public Binding DataMemberBinding { get; set; }

        /// <summary>
        /// The column's place in the display order.
        /// </summary>
        public int DisplayIndex { get; set; }
    }
}
