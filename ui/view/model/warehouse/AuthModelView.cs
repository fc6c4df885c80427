/*
 * Holds a named entry, which may have no id, together with its list of privileges and a checked
 * flag. It can be filled property by property or all at once through the four-argument
 * constructor.
 */
using System;
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.auth;

namespace pl.com.lanvilia.merp.ui.view.model.warehouse
{
    public class AuthModelView
    {
        public Nullable<long> Id { get; set; }

        public string Name { get; set; }

        public bool IsChecked { get; set; }

        public List<AuthPrivilege> Privileges { get; set; }

        public AuthModelView()
        {

        }

        /// <summary>
        /// Stores the given privileges list by reference, so later changes to that list also show
        /// through Privileges.
        /// </summary>
        public AuthModelView(Nullable<long> id, string name, List<AuthPrivilege> privileges, bool isChecked)
        {
            this.Id = id;
            this.Name = name;
            this.Privileges = privileges;
            this.IsChecked = isChecked;
        }
    }
}
