/*
 * Turns a CrmContractor into a view model with plain settable properties for display, and can hand
 * the source object back. The constructor copies id, nip, shortcut, name, region and tpe into the
 * view's own fields and keeps a reference to the contractor, and ToCrmContractor returns that
 * reference as it is.
 */
using pl.com.lanvilia.merp.domain.model.crm;

namespace pl.com.lanvilia.merp.ui.view.model.crm 
{
    public class ContractorModelView : CrmContractor
    {
        /// <summary>
        /// Set only by the copying constructor and returned by ToCrmContractor, so changes made to
        /// this view's properties are not carried into it.
        /// </summary>
        private CrmContractor crmContractor;

        private long? id;
        public long? Id { get { return id; } set { id = value; } }
        
        private string nip;
        public string Nip { get { return nip; } set { nip = value; } }

        private string shortname;
        public string ShortName { get { return shortname; } set { shortname = value; } }

        private string fullname;
        public string FullName { get { return fullname; } set { fullname = value; } }

        private string city;
        public string City { get { return city; } set { city = value; } }

        private string address;
        public string Address { get { return address; } set { address = value; } }

        private string type;
        public string Type { get { return type; } set { type = value; } }

        private string region;
        public string Region { get { return region; } set { region = value; } }

		private string totalReceivable;
        public string TotalReceivable { get { return totalReceivable; } set { totalReceivable = value; } }

		private string totalCommitment;
        public string TotalCommitment { get { return totalCommitment; } set { totalCommitment = value; } }

        /// <summary>
        /// Leaves the stored contractor null, so ToCrmContractor returns null for a view built this
        /// way.
        /// </summary>
        public ContractorModelView()
            : base()
        {
        }

        public ContractorModelView(CrmContractor crmContractor)
            : base()
        {
            // A null contractor leaves every property and the stored reference null. City,
            // Address, TotalReceivable and TotalCommitment are never filled here in either case.
            if (crmContractor != null)
            {
                this.Id = crmContractor.id;
                this.Nip = crmContractor.nip;
                this.ShortName = crmContractor.shortcut;
                this.FullName = crmContractor.name;
                this.Region = crmContractor.region;
                // tpe is kept as its ToString text, and a null tpe stays null.
                this.Type = crmContractor.tpe == null ? null : crmContractor.tpe.ToString();
                this.crmContractor = crmContractor;
            }
        }

        public CrmContractor ToCrmContractor()
        {
            return crmContractor;
        }
    }
}
