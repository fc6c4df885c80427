/*
 * Shows a supplied user control inside a window sized to it, and forwards selected-row requests to
 * that control when its type matches the request.
 */
using System;
using System.Windows.Controls;
using pl.com.lanvilia.merp.ui.view.order;
using pl.com.lanvilia.merp.ui.view.worker;
using System.Windows;
using pl.com.lanvilia.merp.ui.view.window.@interface;

namespace pl.com.lanvilia.merp.ui.viwes.window.helper
{
    /// <summary>
    /// Interaction logic for NoweOkno.xaml
    /// </summary>
    public partial class NoweOkno : Window, DynamicWindowInterface
    {
        private UserControl userControl;

        public NoweOkno(UserControl userControl, String title)
        {
            this.userControl = userControl;
            // Runs before the grid is used, since the grid exists only after the XAML is loaded.
            InitializeComponent();
            Title = title;
            this.Width = userControl.Width;
            this.Height = userControl.Height;
            grid.Children.Clear();
            grid.Children.Add(userControl);
        }

        public object ReturnSelectedRow<T>()
        {
            // This is an exact type comparison, so a subclass of T does not match and default(T)
            // is returned, which is null for reference types.
            if (userControl.GetType() == typeof(T))
            {
                return ((DynamicWindowInterface)userControl).ReturnSelectedRow<T>();
            }
            else
            {
                return default(T);
            }
        }
    }
}
