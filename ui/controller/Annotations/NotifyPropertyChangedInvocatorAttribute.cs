using System;

namespace pl.com.lanvilia.merp.ui.controller.Annotations
{
    /// <summary>
    /// Oznacza metodę, która powiadamia o zmianie właściwości (INotifyPropertyChanged).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
