/*
 * Exercises user administration from start to end. The user form controller creates, previews,
 * edits and opens the profile of users; PasswordController changes passwords; UserModelView maps
 * list rows. Each request goes through AuthRestHelper over TestRestHelper to the shared server.
 * Server state persists across tests, so each test creates users under its own login and finds
 * them again through Users(). Tests that need a refused request swap the cached session for an
 * unknown uuid and restore it in a finally block, so the next tests keep a valid session.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.cache;
using pl.com.lanvilia.merp.ui.controller.auth;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.auth;
using pl.com.lanvilia.merp.ui.view.model.crm;
using Xunit;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;

namespace pl.com.lanvilia.merp.tests
{
    // Administration panel: UsersController/UserController/PasswordController/AlfrescoController over
    // AuthRestHelper, whose requests go to stubs/server.
    [Collection("server")]
    public class UsersTests
    {
        readonly StubServerFixture server;
        readonly IRestHelper rest;
        readonly IAuthHelper auth;

        /// <summary>
        /// xUnit builds a new instance for every test, so these settings are rewritten and saved
        /// before each one.
        /// </summary>
        public UsersTests(StubServerFixture server)
        {
            this.server = server;
            rest = new TestRestHelper(server);
            auth = new AuthRestHelper(rest);
            // the document store (Alfresco) answers on the same stub
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The three keys are replaced rather than appended, the same way the fixture sets
            // "server". A UserController built afterwards takes its document-store address and
            // credentials from them.
            foreach (var (key, value) in new[] { ("alfresco", Helper.Server.Url), ("alfrescoUser", "admin"), ("alfrescoPassword", "admin") })
            {
                config.AppSettings.Settings.Remove(key);
                config.AppSettings.Settings.Add(key, value);
            }
            config.Save();
            ConfigurationManager.RefreshSection("appSettings");
        }

        List<AuthUserRoles> Users()
        {
            // An empty AuthUserRoles filter asks for every user with roles. The cast expects a
            // List, so a CoreFailure answer would throw here.
            return (List<AuthUserRoles>)auth.GetBlAuthHandleUsers(new AuthUserRoles { });
        }

        // the user form in CREATE mode, as Uzytkownik fills it
        AuthUserRoles Create(string login, string password, string role)
        {
            var form = new UserController(auth, rest, WindowTypes.CREATE, null);
            Assert.NotNull(form.alfrescoController);   // Alfresco ticket from the settings' address
            // createUserRoles runs before any field is filled, because the following lines write
            // into form.AuthUserRoles.user and pick entries from ListAuthModelViews.
            form.createUserRoles();
            form.AuthUserRoles.user.login = login;
            form.AuthUserRoles.user.password = password;
            form.FirstName = "Jan";
            form.LastName = "Kowalski";
            form.SocialNo = "Magazynier";
            form.IdCard = "ABC123456";
            form.AuthUserRoles.user.person.email = login + "@example.com";
            // Single throws when no role has this name, so the role must already exist on the
            // server. Exactly one box ends up checked.
            form.ListAuthModelViews.Single(r => r.Name == role).IsChecked = true;
            Assert.True(form.UserControllerDo());
            // The new user is found by login, so reusing a login on the shared server would make
            // Single throw.
            return Users().Single(u => u.user.login == login);
        }

        [Fact]
        public void ListShowsUsersWithPersonAndNamedRoles()
        {
            var rows = Users().Select(u => new UserModelView().ToUserModelView(u)).ToList();
            var admin = rows.Single(r => r.Login == "admin");
            // The existing admin has id 14 and a single role.
            // ProfileOfSessionUserFindsItsRolesAndSaves expects the same id for the session user.
            Assert.Equal(14, admin.Id);
            Assert.Equal(("Administrator", "Systemu", "Administrator"), (admin.Imie, admin.Nazwisko, admin.Stanowisko));
            Assert.Equal("Administrator", Assert.Single(admin.Roles).name);
        }

        [Fact]
        public void CreatedUserOpensInPreviewWithItsRolesAndEmail()
        {
            var created = Create("jkowalski", "tajne", "Magazyn");
            // The form is given the plain password, and the stored value must equal the hash
            // Helper.HashSHA512 produces for it.
            Assert.Equal(Helper.HashSHA512.GetSha512Hash("tajne"), created.user.password);

            var preview = new UserController(auth, rest, WindowTypes.PREVIEW, created.id);
            Assert.Equal(("Jan", "Kowalski", "Magazynier", "ABC123456"), (preview.FirstName, preview.LastName, preview.SocialNo, preview.IdCard));
            Assert.Equal("jkowalski@example.com", preview.AuthUserRoles.user.person.email);
            Assert.Equal(new[] { "Magazyn" }, preview.ListAuthModelViews.Where(r => r.IsChecked).Select(r => r.Name));
            // UserControllerDo returns false in PREVIEW mode.
            Assert.False(preview.UserControllerDo());
        }

        [Fact]
        public void EditRequestsChangeRolesPersonAndEmail()
        {
            var created = Create("anowak", "tajne", "Magazyn");
            var form = new UserController(auth, rest, WindowTypes.EDIT, created.id);
            // Role ids are read from the form's checkbox list by name, so the requests below need
            // no fixed ids.
            long? magazyn = form.ListAuthModelViews.Single(r => r.Name == "Magazyn").Id, ksiegowosc = form.ListAuthModelViews.Single(r => r.Name == "Księgowość").Id;
            // The created person's first address holds the e-mail set in Create. Its
            // extensionContent arrives as a JObject and is converted to get the electronic address
            // id.
            var address = created.user.person.addresses[0];

            // what UserControllerDo sends in EDIT mode: removeAuthRoles, EditAuthUserRoles, editCoreUser, editCorePerson
            auth.DeleteBlAuthRole(new AuthUserRoles { id = created.id, roles = new List<AuthRole> { new AuthRole { id = magazyn } } });
            auth.EditAuthUserRoles(new AuthUserRoles { id = created.id, roles = new List<AuthRole> { new AuthRole { id = ksiegowosc } } });
            // Only the person's id and lastName are sent. The preview still shows the first name
            // set in Create, so the test expects fields sent as null to keep their stored values.
            Assert.IsType<CoreUser>(auth.EditCoreUser(new CoreUser { id = created.user.id, person = new CorePerson { id = created.user.person.id, lastName = "Nowak" } }));
            auth.EditCoreElectronicAddress(new CoreAddress
            {
                id = address.id,
                extensionType = coreAddressExtensionType.electronic,
                extensionContent = new CoreElectronicAddress { id = ((JObject)address.extensionContent).ToObject<CoreElectronicAddress>().id, tpe = coreElectronicAddressType.email, number = "anowak@firma.pl" }
            });

            var edited = new UserController(auth, rest, WindowTypes.PREVIEW, created.id);
            Assert.Equal(("Jan", "Nowak"), (edited.FirstName, edited.LastName));
            Assert.Equal("anowak@firma.pl", edited.AuthUserRoles.user.person.email);
            Assert.Equal(new[] { "Księgowość" }, edited.ListAuthModelViews.Where(r => r.IsChecked).Select(r => r.Name));

            // a user whose person has no e-mail address opens for edit with its roles
            var person = (CorePerson)auth.AddBlAuthHandlePerson(new CorePerson { firstName = "Ewa", lastName = "Zając" });
            var user = (CoreUser)auth.AddBlAuthHandleUser(new CoreUser { login = "ezajac", person = new CorePerson { id = person.id } });
            var userRoles = (AuthUserRoles)auth.AddBlAuthHandleUserRoles(new AuthUserRoles { user = new CoreUser { id = user.id }, roles = new List<AuthRole> { new AuthRole { id = magazyn } } });
            var noAddress = new UserController(auth, rest, WindowTypes.EDIT, userRoles.id);
            Assert.Equal(new[] { "Magazyn" }, noAddress.ListAuthModelViews.Where(r => r.IsChecked).Select(r => r.Name));
            Assert.NotNull(noAddress.alfrescoController);
        }

        [Fact]
        public void ProfileOfSessionUserFindsItsRolesAndSaves()
        {
            // The fixture cached the logged-in admin under "user".
            var user = (CoreUser)Cache.SessionCache["user"];
            var profile = new UserController(auth, rest, WindowTypes.PROFILE, user.id);
            Assert.Equal(14, profile.UserId);
            Assert.Equal(new[] { "Administrator" }, profile.ListAuthModelViews.Where(r => r.IsChecked).Select(r => r.Name));

            profile.SecondName = "Adam";
            // Saving the profile must keep the single Administrator role and the password, as the
            // final login with the original password shows.
            Assert.True(profile.UserControllerDo());
            var saved = Users().Single(u => u.user.id == user.id);
            Assert.Equal("Adam", saved.user.person.secondName);
            Assert.Equal("Administrator", Assert.Single(saved.roles).name);
            Assert.False(server.LogIn("admin", "admin").Failed);
        }

        [Fact]
        public void PasswordChangeChecksOldPasswordAndServerAnswer()
        {
            Create("pzmiana", "stare", "Księgowość");
            // PasswordController receives a CoreUser looked up by login.
            var user = ((List<CoreUser>)auth.GetUsers(new CoreUser { login = "pzmiana" })).Single();   // as LogowanieController caches it
            var controller = new PasswordController(auth, user);

            // A wrong old password is rejected and nothing changes, so "stare" still works in the
            // next call.
            Assert.False(controller.changePassword("zle", "nowe"));
            Assert.True(controller.changePassword("stare", "nowe"));
            Assert.False(server.LogIn("pzmiana", "nowe").Failed);
            // The old password passed here is the one set by the previous call, so the controller
            // must check against the updated value.
            Assert.True(controller.changePassword("nowe", "trzecie"));   // second change in the same session

            var session = Cache.SessionCache["session"];
            // An unknown session uuid makes the server refuse the request, and changePassword must
            // report false. The finally block puts the real session back even when the assertion
            // fails.
            Cache.SessionCache["session"] = new AuthSession { uuid = "nieznana" };
            try
            {
                Assert.False(controller.changePassword("trzecie", "czwarte"));
            }
            finally
            {
                Cache.SessionCache["session"] = session;
            }
            // Logging in with "trzecie" shows that the refused change left the password as it was.
            Assert.False(server.LogIn("pzmiana", "trzecie").Failed);
        }

        [Fact]
        public void UserModelViewKeepsIdAndRolesWithoutUserOrPerson()
        {
            var roles = new List<AuthRole> { new AuthRole { id = 1, name = "Administrator" } };
            // With no user, Login stays null while the id and the very same roles list are kept.
            var noUser = new UserModelView().ToUserModelView(new AuthUserRoles { id = 5, roles = roles });
            Assert.Equal((5L, (string)null), (noUser.Id.Value, noUser.Login));
            Assert.Same(roles, noUser.Roles);
            // With a user but no person, the login is still copied and the person fields stay
            // null.
            var noPerson = new UserModelView().ToUserModelView(new AuthUserRoles { id = 6, user = new CoreUser { login = "x" } });
            Assert.Equal(("x", (string)null), (noPerson.Login, noPerson.Nazwisko));
        }
    }
}
