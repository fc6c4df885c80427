/*
 * Loads invoices of one registry type from the REST layer, gives each one a one-line residence
 * address for display, and lets a WPF view bind them, filter them by registration month and e-mail
 * the selected invoice as an XML attachment. The constructor stores the invoice and transaction
 * kinds and fetches at once. RefreshDataGrid and FilterInvoices fetch again with the stored or
 * newly given kinds, and each successful fetch replaces the invoices list. SessionController maps
 * the kind pair to an invoice type, invoicesHelper supplies the list and the invoice XML, and
 * crmHelper picks addresses out of each contractor. SendEmailEdi works on SelectedInvoice, which
 * the view must set before calling it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.ui.controller.audit;
using pl.com.lanvilia.merp.ui.controller.crm;
using Helper = pl.com.lanvilia.merp.ui.helper.Helper;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.payments;
using System.IO;
using System.Net;

namespace pl.com.lanvilia.merp.ui.controller.payments
{
    public class InvoicesController
    {
        private long? id;
        private RegistryInvoice selectedInvoice = new RegistryInvoice();
        private List<RegistryInvoice> invoices = new List<RegistryInvoice>();
        private IRestHelper restHelper;
        private IInvoicesHelper invoicesHelper;
        private ICrmHelper crmHelper;

        //Dodawanie filtrów
        private List<string> invoiceTime = new List<string> { "Wszystkie", "Bierzący miesiąc" };
        private SessionController sessionController;
        private registryInvoiceKind.AlgebraicSum invoiceKind;
        private registryTransactionKind.AlgebraicSum transactionKind;

        /// <summary>
        /// Compared against the literals in invoiceTime; null or "Wszystkie" means FilterInvoices
        /// keeps the whole fetched list.
        /// </summary>
        private string selectedInvoiceTime;

        public InvoicesController(IRestHelper restHelper, IInvoicesHelper invoicesHelper, registryInvoiceKind.AlgebraicSum invoiceKind = null, registryTransactionKind.AlgebraicSum transactionKind = null)
        {
            this.restHelper = restHelper;
            this.invoicesHelper = invoicesHelper;
            this.sessionController = new SessionController();
            this.invoiceKind = invoiceKind;
            this.transactionKind = transactionKind;
            this.crmHelper = new CrmHelper();
            // Fetching here means Invoices is already filled, or still the empty initial list if
            // the fetch fails, before any view binds to it.
            this.GetInvoices(invoiceKind, transactionKind);
        }

        public RegistryInvoice SelectedInvoice
        {
            get { return this.selectedInvoice; }
            set { this.selectedInvoice = value; }
        }

        public List<RegistryInvoice> Invoices
        {
            get { return this.invoices; }
        }

        public List<string> InvoiceTime
        {
            get { return this.invoiceTime; }
            set { this.invoiceTime = value; }
        }

        public string SelectedInvoiceTime
        {
            get { return this.selectedInvoiceTime; }
            set { this.selectedInvoiceTime = value; }
        }

        public bool GetInvoices(registryInvoiceKind.AlgebraicSum invoiceKind = null, registryTransactionKind.AlgebraicSum transactionKind = null)
        {
            try
            {
                // The request is a RegistryInvoice template that carries only invoiceType, and
                // only the first type returned for the kind pair is queried.
                object result = this.invoicesHelper.GetBlRegistryGiveMeInvoices(new RegistryInvoice { invoiceType = this.sessionController.GetRegistryInvoiceType(invoiceKind, transactionKind)[0] });
                // The result is cast and stored only when CheckRequest accepts it as a
                // List<RegistryInvoice>; otherwise the previous list is kept and false is
                // returned.
                if (this.restHelper.CheckRequest<List<RegistryInvoice>>(result))
                {
                    this.invoices = (List<RegistryInvoice>)result;
                    this.ConvertAddresses();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from address conversion, is written to the console
                // and turned into false, so callers only ever see the boolean.
                Console.WriteLine(e);
                return false;
            }
        }

        //Funkcja konwertujaca adres na string
        private void ConvertAddresses()
        {
            foreach (RegistryInvoice i in this.invoices)
            {
                // Takes the first residence-type administration address of the contractor and
                // casts its extensionContent to reach the city, street and house number.
                CoreAdministrationAddress administrationAddress = (CoreAdministrationAddress)this.crmHelper.GetAdministrationAddresses(i.contractor.addresses, coreAdministrationAddressType.residence)[0].extensionContent;
                // For example, city "Gdańsk", street "Polna" and houseNo "12" give the display
                // text "Gdańsk Polna 12".
                i.Address = administrationAddress.city + " " + administrationAddress.street + " " + administrationAddress.houseNo;

            }
        }

        //Ustawienie źródła danych dlakontrolki DataGrid
        public void RefreshDataGrid(DataGrid dataGrid, registryInvoiceKind.AlgebraicSum invoiceKind2 = null, registryTransactionKind.AlgebraicSum transactionKind2 = null)
        {
            // The stored kinds are replaced only when both new kinds are given; if either one is
            // null, both arguments are ignored and the stored pair is fetched again.
            if (invoiceKind2 != null && transactionKind2 != null)
            {
                this.invoiceKind = invoiceKind2;
                this.transactionKind = transactionKind2;
                this.GetInvoices(invoiceKind2, transactionKind2);
            }
            else
            {
                this.GetInvoices(this.invoiceKind, this.transactionKind);
            }
            // Assigned after the fetch because GetInvoices swaps in a new list object, which the
            // grid would not see through its old ItemsSource.
            dataGrid.ItemsSource = this.invoices;
        }

        public List<RegistryInvoice> FilterInvoices()
        {
            // Fetching again first makes each filter start from the full list, so switching
            // between options never narrows an already filtered result.
            this.GetInvoices(this.invoiceKind, this.transactionKind);
            if (this.selectedInvoiceTime != null && this.selectedInvoiceTime != "Wszystkie")
            {
                this.FilterInvoiceTime();
            }
            this.ConvertAddresses();
            return this.invoices;
        }

        //Funkcja filtrujaca ostatnie dokumenty
        private void FilterInvoiceTime()
        {
            // Holds the fetched list while invoices is rebuilt from only the matching entries.
            List<RegistryInvoice> pomInvoices = this.invoices;

            this.invoices = new List<RegistryInvoice>();

            if (this.SelectedInvoiceTime == "Bierzący miesiąc")
            {
                DateTime time_start;
                DateTime time_end;

                // December needs its own branch because Month + 1 would be 13, which the DateTime
                // constructor rejects. In December 2024 the range is 1 Dec 2024 to 1 Jan 2025; in
                // May it is 1 May to 1 Jun.
                if (DateTime.Now.Month == 12)
                {
                    time_start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    time_end = new DateTime(DateTime.Now.Year + 1, 01, 1);
                }
                else
                {
                    time_start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    time_end = new DateTime(DateTime.Now.Year, DateTime.Now.Month + 1, 1);
                }

                foreach (RegistryInvoice i in pomInvoices)
                {
                    // The range is half-open: an invoice registered on 31 May at 23:59 counts for
                    // May, while one registered at 00:00 on 1 Jun does not.
                    if (Helper.NewDateTime.ToDateTime(i.dateOfRegistration) >= time_start
                        && Helper.NewDateTime.ToDateTime(i.dateOfRegistration) < time_end)
                    {
                        this.invoices.Add(i);
                    }

                }
            }

        }

        /// <summary>
        /// Mails the selected invoice's XML to the contractor's first e-mail address; every
        /// outcome, including failure, is reported to the user in a MessageBox.
        /// </summary>
        public void SendEmailEdi()
        {
            try
            {
                //Sprawdźenie czy adres nie jest pusty
                var pomAddresses = this.crmHelper.GetElectronicAddresses(this.SelectedInvoice.contractor.addresses, coreElectronicAddressType.email);
                CoreAddress adres = pomAddresses.Any() ? pomAddresses[0] : null;
                // With no e-mail address this is the empty string, so the code takes the branch
                // that shows the message about a missing address.
                string toAddress = adres != null ? ((CoreElectronicAddress) adres.extensionContent).number : string.Empty;

                if (!String.IsNullOrEmpty(toAddress))
                {
                    //tworzenie dokumentu XML do pliku
                    string content = this.invoicesHelper.GetInvoiceSll(this.selectedInvoice.id) as string;

                    //Format xml'a
                    XmlDocument xd = new XmlDocument();
                    // With no resolver, external DTDs or entities referenced by the invoice XML
                    // are not fetched while it is parsed.
                    xd.XmlResolver = null;
                    xd.LoadXml(content);
                    // Writes the parsed document to tmp.xml in the current working directory and
                    // overwrites any earlier copy.
                    XmlWriter writer = XmlWriter.Create("tmp.xml");
                    xd.Save(writer);
                    writer.Close();

                    //Wysłanie wiadomości z plikiem xml
                    MailMessage mail = new MailMessage();
                    // All SMTP settings come from appSettings: smtpHost, smtpFrom, smtpPort,
                    // smtpUser, smtpPassword and smtpSsl.
                    SmtpClient SmtpServer = new SmtpClient(ConfigurationManager.AppSettings["smtpHost"]);

                    mail.From = new MailAddress(ConfigurationManager.AppSettings["smtpFrom"]);
                    mail.To.Add(toAddress);
                    mail.Subject = "Faktura Vat nr " + this.selectedInvoice.number + " dla kontrahenta " + this.selectedInvoice.contractor.name;
                    mail.Body = "Faktura Vat nr " + this.selectedInvoice.number + " dla kontrahenta " + this.selectedInvoice.contractor.name;

                    // A missing smtpPort key gives port 0 and a missing smtpSsl key gives false; a
                    // value that is not a number or a boolean throws and ends in the catch.
                    SmtpServer.Port = Convert.ToInt32(ConfigurationManager.AppSettings["smtpPort"]);
                    // Explicit credentials are set only when smtpUser is non-empty; otherwise the
                    // client keeps its default credentials.
                    if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["smtpUser"]))
                        SmtpServer.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["smtpUser"], ConfigurationManager.AppSettings["smtpPassword"]);
                    SmtpServer.EnableSsl = Convert.ToBoolean(ConfigurationManager.AppSettings["smtpSsl"]);

                    var mem = new MemoryStream();
                    // The indented XML is written as UTF-16 (Encoding.Unicode) into memory rather
                    // than read from tmp.xml.
                    var wri = new StreamWriter(mem, Encoding.Unicode);
                    wri.WriteLine(Beautify(xd));
                    wri.Flush();
                    // Rewinding is required because the writer leaves the stream at its end, and
                    // the attachment reads from the current position, which would give an empty
                    // file.
                    mem.Position = 0;

                    // The attachment is named after the invoice number plus ".xml" and is sent as
                    // text/xml.
                    mail.Attachments.Add(new Attachment(mem, this.selectedInvoice.number + ".xml", "text/xml"));

                    SmtpServer.Send(mail);

                    MessageBox.Show("Faktura wysłana na adres: " + toAddress);
                }
                else
                {
                    MessageBox.Show("Kontrahent nie posiada ustawionego adresu email.");
                }
            }
            catch(Exception)
            {
                // Parse, configuration and SMTP errors all end here with one generic message and
                // no detail.
                MessageBox.Show("Wiadomość nie została wysłana.");
            }

        }

        /// <summary>
        /// Re-serialises the document with two-space indentation and CRLF line breaks.
        /// NewLineHandling.Replace also normalises line breaks inside text content to CRLF.
        /// </summary>
        public string Beautify(XmlDocument doc)
        {
            var sb = new StringBuilder();
            var settings = new System.Xml.XmlWriterSettings
            {
                Indent = true,
                IndentChars = "  ",
                NewLineChars = "\r\n",
                NewLineHandling = System.Xml.NewLineHandling.Replace
            };
            using (var writer = System.Xml.XmlWriter.Create(sb, settings))
            {
                doc.Save(writer);
            }
            return sb.ToString();
        }
    }
}
