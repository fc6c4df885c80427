/*
 * Backs a phone editing form by exposing a PhoneModelView's name, number and electronic subtype.
 * It also keeps the number and subtype in step with the view's PhoneAddress, which CreateAdress
 * builds from the number already entered.
 */
using pl.com.lanvilia.merp.domain.model.core;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.view.model.crm;
using System.Collections.Generic;

namespace pl.com.lanvilia.merp.ui.controller.crm
{
    public class PhoneController
    {
        WindowTypes windowType;
        private PhoneModelView phone = new PhoneModelView();
        public PhoneModelView PhoneOnce = null;
        /// <summary>
        /// The subtypes offered for selection: phone and mobile.
        /// </summary>
        private List<coreElectronicAddressType.AlgebraicSum> enumTypes = new List<coreElectronicAddressType.AlgebraicSum>() {
            coreElectronicAddressType.phone, coreElectronicAddressType.mobile };

        /// <summary>
        /// Without a phone argument, the controller edits the empty PhoneModelView from the field
        /// initializer.
        /// </summary>
        public PhoneController(WindowTypes windowType, PhoneModelView phone = null)
        {
            this.windowType = windowType;
            if (phone != null)
                this.phone = phone;
        }
        public PhoneModelView Phone
        {
            get
            {
                return phone;
            }
            set
            {
                phone = value;
            }
        }

        public coreElectronicAddressType.AlgebraicSum SelectedEnumType
        {
            // Falls back to phone while no typed address exists, so the form shows a default
            // before one is created.
            get { return phone.PhoneAddress != null && phone.PhoneAddress.extensionContent != null ? ((CoreElectronicAddress)phone.PhoneAddress.extensionContent).tpe : coreElectronicAddressType.phone; }
            set
            {
                // Creating the address first gives the cast below a target. New content briefly
                // takes the default subtype until value overwrites it.
                CreateAdress();
                ((CoreElectronicAddress)phone.PhoneAddress.extensionContent).tpe = value;
            }
        }
        public List<coreElectronicAddressType.AlgebraicSum> EnumTypes { get { return enumTypes; } set{ enumTypes = value; } }
        public string Name { get { return phone.Name; } set { phone.Name = value; } }
        public string Number
        {
            get { return phone.Number; }
            // The number is copied into the address only once one exists; until then, CreateAdress
            // picks it up from phone.Number.
            set
            {
                phone.Number = value;
                if (phone.PhoneAddress != null)
                    ((CoreElectronicAddress)phone.PhoneAddress.extensionContent).number = value;
            }
        }
        public void CreateAdress()
        {
            // An existing address with content is kept, so repeated calls don't reset its number
            // or subtype.
            if (phone.PhoneAddress == null || phone.PhoneAddress.extensionContent == null)
            {
                phone.PhoneAddress = new CoreAddress()
                {
                    extensionType = coreAddressExtensionType.electronic,
                    extensionContent = new CoreElectronicAddress()
                    {
                        number = Number,
                        tpe = SelectedEnumType
                    }
                };
            }
        }

    }
}
