namespace pl.com.lanvilia.merp.ui.view.window.@interface
{
    /// <summary>
    /// Widok osadzany w oknie (NoweOkno), który oddaje wybrany wiersz.
    /// </summary>
    public interface DynamicWindowInterface
    {
        object ReturnSelectedRow<T>();
    }
}
