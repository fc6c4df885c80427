namespace pl.com.lanvilia.merp.ui.rest.payments
{
    public interface IInvoiceHelper
    {
    }
}
