namespace pl.com.lanvilia.merp.ui.rest.core
{
    public interface ILocationHelper
    {
    }
}
