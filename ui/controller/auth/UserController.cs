/*
 * Drives a single user form. In CREATE mode it gathers the entered data and posts a new person,
 * then a user, then a role assignment, in that order. In the other modes it loads the user by id
 * and ticks the role checkboxes; on save in EDIT and PROFILE it sends role removals, the role set
 * and the user and person data. The record authUserRoles is bound through the properties and
 * changed by the form, while editAuthUserRoles keeps the loaded state as a baseline for spotting
 * changed fields. Each server call goes through authHelper, and its result is checked with
 * restHelper.CheckRequest before it is cast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.view.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;
using static pl.com.lanvilia.merp.ui.helper.Helper;
using pl.com.lanvilia.merp.ui.rest.auth;
using pl.com.lanvilia.merp.ui.rest;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using System.Windows.Controls;
using pl.com.lanvilia.merp.domain.model.registry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Windows.Threading;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.controller.auth
{
    public class UserController
    {
        #region atrybuty

        /// <summary>
        /// Starts as an empty user and person so the name properties can be bound and written in
        /// CREATE mode, where nothing is loaded. In the other modes the fetched record replaces it
        /// when one is found; otherwise this empty object remains.
        /// </summary>
        AuthUserRoles authUserRoles = new AuthUserRoles{user= new CoreUser { person=new CorePerson()}};
        /// <summary>
        /// Built by editCorePerson with the person id plus only the changed fields, then sent by
        /// UserControllerDo through EditCorePerson.
        /// </summary>
        CorePerson corePerson;
        /// <summary>
        /// Built by editCoreUser with the user id, a person stub and only the changed fields;
        /// UserControllerDo may swap its person for a newly created one before EditCoreUser.
        /// </summary>
        CoreUser coreUser;
        /// <summary>
        /// Held apart from the record; UserControllerDo copies it into authUserRoles.user just
        /// before creating or comparing, so a value set through Avatar only takes effect on save.
        /// </summary>
        String avatar;
        WindowTypes windowType;
        /// <summary>
        /// Copy of the loaded record taken in the constructor. editCoreUser and editCorePerson
        /// compare the live record against it to decide which fields changed. UpdateData does not
        /// refresh it.
        /// </summary>
        AuthUserRoles editAuthUserRoles;

        public AlfrescoController alfrescoController;
        
        /// <summary>
        /// One checkbox view per role in the catalogue; their IsChecked flags feed
        /// GetIsCheckedRoles and removeAuthRoles. It stays null in CREATE mode until
        /// ListAuthModelViews is assigned.
        /// </summary>
        List<AuthModelView> listAuthModelViews;

      

        //interfejsy
        IAuthHelper authHelper { get;  set; }
        IRestHelper restHelper { get; set; }
        #endregion
       
        
        public UserController(IAuthHelper authHelper, IRestHelper restHelper, WindowTypes windowType, long? id)
        {
            try
            {


                this.authHelper = authHelper;
                this.restHelper = restHelper;
                this.windowType = windowType;

                // For every mode but CREATE the role catalogue is loaded first, because
                // GetUserRoles below ticks entries in that list. A null id, or an empty or failed
                // result, leaves the initial empty record in place.
                if (windowType != WindowTypes.CREATE)
                {
                    createUserRoles();
                    var result = authHelper.GetBlAuthHandleUsers(new AuthUserRoles { id = id });
                    if (restHelper.CheckRequest<List<AuthUserRoles>>(result))
                    {
                        if (((List<AuthUserRoles>)result).Any())
                        {
                            authUserRoles = ((List<AuthUserRoles>)result).First();
                        }  
                    } 

                    // The email is read from the number of the first address, whose
                    // extensionContent must be a JObject for returnAddress to read it. A missing
                    // person is replaced so that the bound properties and the later comparisons do
                    // not hit null.
                    if (authUserRoles.user.person == null)
                        authUserRoles.user.person = new CorePerson();
                    else if (authUserRoles.user.person.addresses != null && authUserRoles.user.person.addresses.Any())
                        authUserRoles.user.person.email = returnAddress(authUserRoles.user.person.addresses[0]).number;

                    // The copy is taken after the email is derived, so an untouched email compares
                    // equal on save.
                    editAuthUserRoles = DeepCopy.Clone(authUserRoles);

                   

                    GetUserRoles(authUserRoles.roles);
                    avatar = authUserRoles.user.avatar;
                   

                }


                // Created last, so if any load step throws, the exception is only written to the
                // console and this field stays null.
                alfrescoController = new AlfrescoController();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Re-reads the record by the current id and refreshes the avatar, leaving the baseline
        /// copy and the role checkboxes as they were. Any exception is swallowed, and the previous
        /// data is kept.
        /// </summary>
        public void UpdateData()
        {
            try
            {
                var result = authHelper.GetBlAuthHandleUsers(new AuthUserRoles { id = authUserRoles.id });
                if (restHelper.CheckRequest<List<AuthUserRoles>>(result))
                {
                    if (((List<AuthUserRoles>)result).Any())
                    {
                        authUserRoles = ((List<AuthUserRoles>)result).First();
                    }
                }

                if (authUserRoles.user.person == null)
                    authUserRoles.user.person = new CorePerson();

                avatar = authUserRoles.user.avatar;
            }
            catch (Exception)
            { 
            }
        }

        #region public methods
        public long? UserId
        {
            get { return authUserRoles.id; }
            set { authUserRoles.id = value; }
        }

        public String Avatar
        {
            get { return avatar; }
            set { avatar = value; }
        }

        public AuthUserRoles AuthUserRoles
        {
            set { authUserRoles = value; }
            get { return authUserRoles; }
        }

        /// <summary>
        /// These person properties read and write through authUserRoles.user.person, which the
        /// constructor and UpdateData keep non-null.
        /// </summary>
        public String FirstName
        {
            get { return authUserRoles.user.person.firstName; }
            set { authUserRoles.user.person.firstName = value; }
        }

        public String IdCard
        {
            get { return authUserRoles.user.person.idCard; }
            set { authUserRoles.user.person.idCard = value; }
        }

        public String LastName
        {
            get { return authUserRoles.user.person.lastName; }
            set { authUserRoles.user.person.lastName = value; }
        }

        public String SecondName
        {
            get { return authUserRoles.user.person.secondName; }
            set { authUserRoles.user.person.secondName = value; }
        }

        public String SocialNo
        {
            get { return authUserRoles.user.person.socialNo; }
            set { authUserRoles.user.person.socialNo = value; }
        }

        #endregion


        /// <summary>
        /// Saves according to the window mode and returns true on success. PREVIEW and any other
        /// mode save nothing and return false. Any exception is written to the console and also
        /// gives false.
        /// </summary>
        public bool UserControllerDo()
        {
            
            try
            {
               
                if (windowType == WindowTypes.CREATE)
                {

                    // For a new user, the avatar is copied in and the typed password is replaced
                    // by the value from GetSha512Hash. The roles become the ticked ids, and the
                    // address list is rebuilt from the email before the chained create in
                    // addHandleAuthUserRoles.
                    authUserRoles.user.avatar = avatar;
                    authUserRoles.user.password = HashSHA512.GetSha512Hash(authUserRoles.user.password);
                    authUserRoles.roles = GetIsCheckedRoles();
                    updateAddress();

                    return addHandleAuthUserRoles(authUserRoles);
                }
                else if (windowType == WindowTypes.EDIT)
                {
                    // The role update carries only the record id and the ticked role ids. The live
                    // record takes the same list, so removeAuthRoles treats it as the set to keep.
                    AuthUserRoles authUserRolesToEdit = new AuthUserRoles
                    { 
                        id  =  authUserRoles.id,
                        roles = GetIsCheckedRoles()
                    };

                    authUserRoles.roles = authUserRolesToEdit.roles;

                    // Validation runs after the roles are set but before any server call, so a
                    // failed check sends nothing.
                    if (checkData())
                    {
                        // Removals are sent before the new role set.
                        removeAuthRoles();

                        authHelper.EditAuthUserRoles(authUserRolesToEdit);
                        // The avatar is copied in before editCoreUser runs, so a new avatar counts
                        // as a change.
                        authUserRoles.user.avatar =  avatar;
                        if (editCoreUser())
                        {
                            // With no stored person, one is created first, and coreUser.person is
                            // then replaced by a stub holding only the new id.
                            if (!coreUser.person.id.HasValue)
                            {
                                var personResult = authHelper.AddBlAuthHandlePerson(coreUser.person);
                                if (restHelper.CheckRequest<CorePerson>(personResult))
                                {
                                    coreUser.person = new CorePerson
                                    {
                                        id = ((CorePerson)personResult).id
                                    };
                                }
                            }
                            authHelper.EditCoreUser(coreUser);
                        }

                        // editCoreUser and editCorePerson both set unchanged fields on the live
                        // record to null. As a result, editCorePerson compares against values
                        // editCoreUser has already changed, so the order of these two calls
                        // matters.
                        if (editCorePerson())
                        {
                           
                            authHelper.EditCorePerson(corePerson);

                        }

                        // Returns true once validation passes; the results of the edit calls
                        // themselves are not checked.
                        return true;
                    }

                    return false;
                   
                }
                else if (windowType == WindowTypes.PREVIEW)
                {
                    return false;
                }
                else if (windowType == WindowTypes.PROFILE)
                {

                    // A profile save does the same role update as EDIT, but without checkData or
                    // field comparison; the whole live user is sent to EditCoreUser.
                    AuthUserRoles authUserRolesToEdit = new AuthUserRoles
                    { 
                        id = authUserRoles.id,
                        roles = GetIsCheckedRoles()
                    };

                    authUserRoles.roles = authUserRolesToEdit.roles;

                   
                        removeAuthRoles();

                        authHelper.EditAuthUserRoles(authUserRolesToEdit);
                        authUserRoles.user.avatar = avatar;
                        
                        authHelper.EditCoreUser(authUserRoles.user);

                        

                       
                   


                    return true;
                }
             
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
        }

        #region private methods


        /// <summary>
        /// Replaces any existing addresses with one electronic address of type email whose number
        /// is person.email. For example, an email of "a@b" gives a single CoreAddress wrapping a
        /// CoreElectronicAddress with number "a@b".
        /// </summary>
        private void updateAddress()
        {
            authUserRoles.user.person.addresses = new List<CoreAddress>();
            var electronicAddress = new CoreElectronicAddress{
                tpe = coreElectronicAddressType.email,
                number = authUserRoles.user.person.email
            };

            authUserRoles.user.person.addresses.Add(
             
                    new CoreAddress { 
                        extensionType = coreAddressExtensionType.electronic,
                        extensionContent = electronicAddress
                    }
               
                    
                    
                );
        }

        /// <summary>
        /// Reads the electronic address from extensionContent, which must be a Newtonsoft JObject,
        /// as produced by JSON deserialization. A CoreElectronicAddress object stored there
        /// directly, as updateAddress does, fails the cast.
        /// </summary>
        private CoreElectronicAddress returnAddress(CoreAddress coreAddress)
        {
            return ((JObject)coreAddress.extensionContent).ToObject<CoreElectronicAddress>();


        }

        //pobranie id osoby
        private long? addHandleCorePerson(CorePerson corePerson)
        {
            // Creates the person and returns its new id, or null if the result is not a
            // CorePerson.
            var personResult = authHelper.AddBlAuthHandlePerson(corePerson);

            if (restHelper.CheckRequest<CorePerson>(personResult))
                return ((CorePerson)personResult).id;

            return null;
        }
        //pobranie id uzytkownika
        private long? addHandleCoreUser(CoreUser coreUser)
        {
            // Creates the user and returns its new id, or null if the result is not a CoreUser.
            var userResult = authHelper.AddBlAuthHandleUser(coreUser);

            if (restHelper.CheckRequest<CoreUser>(userResult))
                return ((CoreUser)userResult).id;

            return null;
        }

        /// <summary>
        /// The innermost call runs first: the person is created, and its id goes into a new user
        /// carrying only login and password. That user's id then goes into the role assignment. A
        /// failed step yields a null id, and the next call is still made. Returns whether the last
        /// call gave back an AuthUserRoles.
        /// </summary>
        private bool addHandleAuthUserRoles(AuthUserRoles authUserRoles)
        {
            var userRoleResult = authHelper.AddBlAuthHandleUserRoles(

                new AuthUserRoles
                {
                    roles = authUserRoles.roles,
                    user = new CoreUser
                    {
                        //pobranie id
                        id = addHandleCoreUser(new CoreUser //dodanie usera
                        {
                            login = authUserRoles.user.login,
                            password = authUserRoles.user.password,
                            person = new CorePerson
                            {
                                //pobranie id
                                id = addHandleCorePerson(authUserRoles.user.person) //dodanie osoby
                            }
                        })
                    }
                }
            );

            if (restHelper.CheckRequest<AuthUserRoles>(userRoleResult))
                return true;

            return false;
        }

        /// <summary>
        /// Queues for deletion every catalogue role whose id is not in authUserRoles.roles; for
        /// example, catalogue ids 1, 2, 3 with roles [2] deletes 1 and 3. A single delete call is
        /// made, and only when the queue is not empty.
        /// </summary>
        private void removeAuthRoles()
        {
            List<AuthRole> listRemoveAuthRoles = new List<AuthRole>();
            Boolean is_in;

            foreach (AuthModelView aModelView in listAuthModelViews)
            {
                is_in = false;
                foreach (AuthRole anAuthRole in authUserRoles.roles)
                {
                    if (anAuthRole.id == aModelView.Id)
                        is_in = true;
                }
                if (!is_in)
                {
                    listRemoveAuthRoles.Add(new AuthRole {id =  aModelView.Id});

                }
            }

            if (listRemoveAuthRoles.Count > 0)
                authHelper.DeleteBlAuthRole(new AuthUserRoles { id = authUserRoles.id, roles = listRemoveAuthRoles });


        }

        #region auth roles
        public List<AuthModelView> ListAuthModelViews
        {
            get { return listAuthModelViews; }
            set { listAuthModelViews = value; }
        }




        /// <summary>
        /// Fetches the full role catalogue using an empty filter; returns null on failure.
        /// </summary>
        private List<AuthRole> GetAuthPrivileges()
        {
            var result = authHelper.GetBlAuthHandleRoles(new AuthRole());
            if (restHelper.CheckRequest<List<AuthRole>>(result))
                return (List<AuthRole>)result;

            return null;
        }

        /// <summary>
        /// Ticks the first checkbox whose Name equals the role name, so matching is by name, not
        /// id. Roles with no matching entry are ignored, and null roles tick nothing.
        /// </summary>
        private void GetUserRoles(List<AuthRole> roles)
        {
            if (roles != null)
            {
                foreach (AuthRole authRole in roles)
                {
                    foreach (AuthModelView authModelView in ListAuthModelViews)
                    {
                        if (authModelView.Name == authRole.name)
                        {
                            authModelView.IsChecked = true;
                            break;
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Returns the first entry with the given id, or null when none matches.
        /// </summary>
        private AuthUserRoles GetSingleAuthUser(List<AuthUserRoles> authUserRoles, long? id)
        {
            return authUserRoles.Where(a => a.id == id)
             .Select(a => a).FirstOrDefault();
        }

        /// <summary>
        /// Rebuilds the checkbox list from the catalogue with every entry unticked. A failed fetch
        /// gives an empty list rather than null.
        /// </summary>
        public List<AuthModelView> createUserRoles()
        {
            listAuthModelViews = new List<AuthModelView>();

            List<AuthRole> list = GetAuthPrivileges();

            foreach (AuthRole authRole in list ?? new List<AuthRole>())
            {
                AuthModelView authModelView = new AuthModelView(authRole.id, authRole.name, authRole.privileges, false);

                listAuthModelViews.Add(authModelView);

            }

            return listAuthModelViews;

        }



        /// <summary>
        /// Returns the ticked roles as AuthRole objects carrying only the id; listAuthModelViews
        /// must already be set.
        /// </summary>
        public List<AuthRole> GetIsCheckedRoles()
        {
            List<AuthRole> listAuthPrivileges = new List<AuthRole>();
            foreach (AuthModelView authModelView in listAuthModelViews)
            {

                if (authModelView.IsChecked)
                    listAuthPrivileges.Add(new AuthRole { id = authModelView.Id });

            }
            return listAuthPrivileges;
        }
        #endregion

        


        /// <summary>
        /// Builds corePerson with the person id and whichever of first name, last name, social
        /// number and second name differ from the baseline copy. Matching fields are set to null on
        /// the live record. Returns whether anything differed, the email included.
        /// </summary>
        private bool editCorePerson()
        {
            if (authUserRoles.user.person == null)
                authUserRoles.user.person = new CorePerson();

            if (editAuthUserRoles.user.person == null)
                editAuthUserRoles.user.person = new CorePerson();

            corePerson = new CorePerson
            {
                id = authUserRoles.user.person.id
            };

            Boolean is_change = false;

            if (editAuthUserRoles.user.person.firstName == authUserRoles.user.person.firstName)
                authUserRoles.user.person.firstName = null;
            else
            {
                is_change = true;
                corePerson.firstName = authUserRoles.user.person.firstName;
            }

            if (editAuthUserRoles.user.person.lastName == authUserRoles.user.person.lastName)
                authUserRoles.user.person.lastName = null;
            else
            {
                is_change = true;
                corePerson.lastName = authUserRoles.user.person.lastName;
            }

            if (editAuthUserRoles.user.person.socialNo == authUserRoles.user.person.socialNo)
                authUserRoles.user.person.socialNo = null;
            else
            {
                is_change = true;
                corePerson.socialNo = authUserRoles.user.person.socialNo;
            }

            if (editAuthUserRoles.user.person.secondName == authUserRoles.user.person.secondName)
                authUserRoles.user.person.secondName = null;
            else
            {
                is_change = true;
                corePerson.secondName = authUserRoles.user.person.secondName;
            }




            // The email counts as unchanged only when the baseline has a first address whose
            // number equals the current email. For example, a baseline of "a@x" against a current
            // "b@x", or no baseline address at all, takes this branch.
            if (!(editAuthUserRoles.user.person.addresses != null && editAuthUserRoles.user.person.addresses.Any() && returnAddress(editAuthUserRoles.user.person.addresses[0]).number == authUserRoles.user.person.email))
            {
                is_change = true;

                

                corePerson.addresses = new List<CoreAddress>();

                // Both ids come from the baseline's first address and its electronic content when
                // present; otherwise they are null.
                CoreElectronicAddress addresMail = new CoreElectronicAddress
                {
                    id = (editAuthUserRoles.user.person.addresses!=null && editAuthUserRoles.user.person.addresses.Any())?(returnAddress(editAuthUserRoles.user.person.addresses[0])).id:null,
                    tpe = coreElectronicAddressType.email,
                    number = authUserRoles.user.person.email
                };

                


                corePerson.addresses.Add(new CoreAddress 
                { 
                    id = (editAuthUserRoles.user.person.addresses!=null && editAuthUserRoles.user.person.addresses.Any())?editAuthUserRoles.user.person.addresses[0].id:null,
                    extensionType = coreAddressExtensionType.electronic,
                    extensionContent = addresMail});



                
                // The address is sent in its own call here, and the list is cleared afterwards so
                // the later EditCorePerson carries no addresses.
                authHelper.EditCoreElectronicAddress(corePerson.addresses[0]);
                corePerson.addresses = null;

            }
            else
            {
                // With the email unchanged, the live address list is dropped.
                authUserRoles.user.person.addresses = null;
            }

            return is_change;
        }

        /// <summary>
        /// Builds coreUser with the user id and a person stub with the person id. It adds each of
        /// login, avatar, email, first, second and last name, id card and social number that
        /// differs from the baseline; matching values are nulled on the live record. When the email
        /// differs, the live address list is attached too. Returns whether anything differed.
        /// </summary>
        private bool editCoreUser()
        {
            coreUser = new CoreUser
            {
                id = authUserRoles.user.id
            };

            coreUser.person = new CorePerson
            {
                id = authUserRoles.user.person.id
            };

            Boolean is_change = false;

            if (editAuthUserRoles.user.login == authUserRoles.user.login)
                authUserRoles.user.login = null;
            else
            {
                is_change = true;
                coreUser.login = authUserRoles.user.login;
            }

            if (editAuthUserRoles.user.avatar == authUserRoles.user.avatar)
                authUserRoles.user.avatar = null;
            else
            {
                is_change = true;
                coreUser.avatar = authUserRoles.user.avatar;
            }
            if (editAuthUserRoles.user.person.email == authUserRoles.user.person.email)
            {
                authUserRoles.user.person.email = null;
                coreUser.person.addresses = null;
            }
            else
            {
                is_change = true;
                coreUser.person.email = authUserRoles.user.person.email;
                coreUser.person.addresses = authUserRoles.user.person.addresses;
            }
                

            if (editAuthUserRoles.user.person.firstName == authUserRoles.user.person.firstName)
                authUserRoles.user.person.firstName = null;
            else
            {
                is_change = true;
                coreUser.person.firstName = authUserRoles.user.person.firstName;
            }

            if (editAuthUserRoles.user.person.secondName == authUserRoles.user.person.secondName)
                authUserRoles.user.person.secondName = null;
            else
            {
                is_change = true;
                coreUser.person.secondName = authUserRoles.user.person.secondName;
            }

            if (editAuthUserRoles.user.person.lastName == authUserRoles.user.person.lastName)
                authUserRoles.user.person.lastName = null;
            else
            {
                is_change = true;
                coreUser.person.lastName = authUserRoles.user.person.lastName;
            }

            if (editAuthUserRoles.user.person.idCard == authUserRoles.user.person.idCard)
                authUserRoles.user.person.idCard = null;
            else
            {
                is_change = true;
                coreUser.person.idCard = authUserRoles.user.person.idCard;
            }

            if (editAuthUserRoles.user.person.socialNo == authUserRoles.user.person.socialNo)
                authUserRoles.user.person.socialNo = null;
            else
            {
                is_change = true;
                coreUser.person.socialNo = authUserRoles.user.person.socialNo;
            }
                

            return is_change;
        }

        /// <summary>
        /// Stops at the first failing check, shows its message and returns false. The login fails
        /// only when it is exactly empty, and the person checks are skipped when there is no
        /// person.
        /// </summary>
        private bool checkData()
        {
            if (authUserRoles.user.login == "")
            {
                MessageBox.Show("Wprowadź login");
                return false;
            }
            if (authUserRoles.user.person != null && String.IsNullOrEmpty(authUserRoles.user.person.firstName))
            {
                MessageBox.Show("Wprowadź imię");
                return false;
            }
            if (authUserRoles.user.person != null && String.IsNullOrEmpty(authUserRoles.user.person.lastName))
            {
                MessageBox.Show("Wprowadź nazwisko");
                return false;
            }
            if (authUserRoles.user.person != null && String.IsNullOrEmpty(authUserRoles.user.person.socialNo))
            {
                MessageBox.Show("Wprowadź stanowisko");
                return false;
            }

            return true;
        }

        #endregion
    }
}
