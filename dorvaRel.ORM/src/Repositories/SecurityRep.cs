/*
 * Reads and writes security users, privileges and the links between them through short-lived
 * database contexts, and turns the link table into a set of boolean flags for the logged-in user.
 * Each data-access method opens its own context with CreateDbContext, maps entity rows to model
 * objects and disposes the context before returning, so callers only ever hold detached copies.
 * The privilege catalogue comes from SecurityEntityAttribute markers on SecurityAttributes fields.
 * ReadSecurityPriviliges walks those fields by reflection, inserts any privilege row that is
 * missing and fills the shared CurrentLoggedSecurityUserSecurityAttributes instance. Login goes
 * through GetAuthorisedSecurityUser, which matches name and password and then reloads the user by
 * id.
 */
using System;
namespace dorvaRel.ORM.Repositories
{
    using System.Linq;
    using ORM.Models.Security;
    using System.Collections.Generic;
    using System.Reflection;

    public class SecurityRep : BaseRepository
    {
        #region Private classes
        /// <summary>
        /// Holds the flags filled by ReadSecurityPriviliges. The setter is private, so one instance
        /// lives for the repository's lifetime and repeated reads reset and refill the same object.
        /// </summary>
        public SecurityAttributes CurrentLoggedSecurityUserSecurityAttributes { get;  private set; }=new SecurityAttributes();

        /// <summary>
        /// AttributeTargets.Field limits the marker to fields, and with AllowMultiple left at its
        /// default a field carries at most one. So the inner loop in ReadSecurityPriviliges runs
        /// once or not at all per field.
        /// </summary>
        [AttributeUsage(AttributeTargets.Field)]
        public class SecurityEntityAttribute : Attribute
        {
            private readonly Guid _id;
            private readonly string _name;
            private readonly string _group;
            private readonly string _part;
            private readonly int _sortOrder;

            /// <summary>
            /// Overload for markers without an explicit position; the sort order becomes 0.
            /// </summary>
            public SecurityEntityAttribute(string id, string name, string group, string part)
                :
                this(id, name, group, part, 0)
            { }

            public SecurityEntityAttribute(string id, string name, string group, string part, int sortOrder)
            {
                // new Guid accepts the braced form used on SecurityAttributes and throws
                // FormatException for anything it cannot parse. Attribute constructors run only
                // when GetCustomAttributes reads them, so a bad literal fails inside
                // ReadSecurityPriviliges at run time rather than at compile time.
                _id = new Guid(id);
                _name = name;
                _group = group;
                _part = part;
                _sortOrder = sortOrder;
            }

            /// <summary>
            /// This Guid becomes securityPrivilegeId for the privilege row and is the value every
            /// SecurityUserPrivilege link is matched on, so it must not change once grants exist.
            /// </summary>
            public Guid Id => _id;
            public string Name => _name;
            public string Group => _group;
            public string Part => _part;
            public int SortOrder => _sortOrder;
        }
        #endregion Private classes

        #region Security Users

        /// <summary>
        /// Projects inside the query, so only the three mapped columns are read. Returns null when
        /// no row has the id, and SingleOrDefault throws if more than one does.
        /// </summary>
        public SecurityUser GetSecurityUserById(int securityUserId)
        {
            using (var context = CreateDbContext())
            {
                var user = context.SecurityUser.Where(w => w.securityUserId == securityUserId);
                return user.Select(s => new SecurityUser
                {
                    SecurityUserId = s.securityUserId,
                    SecurityUserName = s.securityUserName,
                    SecurityUserPassword = s.securityUserPassword
                }).SingleOrDefault();
            }
        }

        /// <summary>
        /// The list is empty, not null, when there are no users, and each item carries the stored
        /// password value as well as the name.
        /// </summary>
        public List<SecurityUser> GetSecurityUsers()
        {
            using (var context = CreateDbContext())
            {
                var users = context.SecurityUser;
                return users.Select(s => new SecurityUser { SecurityUserId = s.securityUserId, SecurityUserName = s.securityUserName, SecurityUserPassword = s.securityUserPassword })
                    .OrderBy(o => o.SecurityUserName)
                    .ToList();
            }
        }

        /// <summary>
        /// The incoming SecurityUserId is ignored. After SaveChanges the id held by the new entity
        /// is written back into the same object that is returned, so the caller's instance and the
        /// return value are one object.
        /// </summary>
        public SecurityUser AddSecurityUser(SecurityUser securityUser)
        {
            using (var context = CreateDbContext())
            {
                var newSecurityUser = new dorvaRel.ORM.SecurityUser
                {
                    securityUserName = securityUser.SecurityUserName,
                    securityUserPassword = securityUser.SecurityUserPassword,
                };

                context.SecurityUser.Add(newSecurityUser);
                context.SaveChanges();

                securityUser.SecurityUserId = newSecurityUser.securityUserId;
            }

            return securityUser;
        }

        /// <summary>
        /// Only name and password are overwritten; an unknown id makes the call a silent no-op with
        /// nothing saved.
        /// </summary>
        public void UpdateSecurityUser(SecurityUser securityUser)
        {
            using (var context = CreateDbContext())
            {
                var user = context.SecurityUser.Where(w => w.securityUserId == securityUser.SecurityUserId);
                var existedSecurityUser = user.SingleOrDefault();

                if (existedSecurityUser != null)
                {
                    existedSecurityUser.securityUserName = securityUser.SecurityUserName;
                    existedSecurityUser.securityUserPassword = securityUser.SecurityUserPassword;

                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Loads the row before Remove because removal works on a tracked entity; an unknown id
        /// leaves the table unchanged without an error.
        /// </summary>
        public void DeleteSecurityUserById(int securityUserId)
        {
            using (var context = CreateDbContext())
            {
                var users = context.SecurityUser.Where(w => w.securityUserId == securityUserId);
                var existedSecurityUser = users.SingleOrDefault();

                if (existedSecurityUser != null)
                {
                    context.SecurityUser.Remove(existedSecurityUser);
                    context.SaveChanges();
                }
            }
        }

        #endregion Security Users

        #region Security Privileges

        /// <summary>
        /// Same shape as GetSecurityUserById: null for an unknown Guid, with all five columns
        /// copied to the model.
        /// </summary>
        public SecurityPrivilege GetSecurityPrivilegeById(Guid securityPrivilegeId)
        {
            using (var context = CreateDbContext())
            {
                var privilege = context.SecurityPrivilege.Where(w => w.securityPrivilegeId == securityPrivilegeId);
                return privilege.Select(s => new SecurityPrivilege
                {
                    SecurityPrivilegeId = s.securityPrivilegeId,
                    SecurityPrivilegeName = s.securityPrivilegeName,
                    SecurityPrivilegeGroup = s.securityPrivilegeGroup,
                    SecurityPrivilegePart = s.securityPrivilegePart,
                    SecurityPrivilegeSortOrder = s.securityPrivilegeSortOrder
                }).SingleOrDefault();
            }
        }

        /// <summary>
        /// Called by RegisterSecurityPrivilige once per marked field on every
        /// ReadSecurityPriviliges call; Any lets the query stop at the first match.
        /// </summary>
        public bool SecurityPrivilegeExists(Guid securityPrivilegeId)
        {
            using (var context = CreateDbContext())
            {
                var privilege = context.SecurityPrivilege.Where(w => w.securityPrivilegeId == securityPrivilegeId);
                return privilege.Any();
            }
        }

        /// <summary>
        /// The id is taken from the caller rather than generated, which is how the Guid from a
        /// SecurityEntityAttribute becomes the row's id. RegisterSecurityPrivilige checks
        /// SecurityPrivilegeExists before calling this.
        /// </summary>
        public void CreateNewSecurityPrivilege(SecurityPrivilege securityPrivilege)
        {
            using (var context = CreateDbContext())
            {
                var newSecurityPrivilege = new dorvaRel.ORM.SecurityPrivilege
                {
                    securityPrivilegeId = securityPrivilege.SecurityPrivilegeId,
                    securityPrivilegePart = securityPrivilege.SecurityPrivilegePart,
                    securityPrivilegeGroup = securityPrivilege.SecurityPrivilegeGroup,
                    securityPrivilegeName = securityPrivilege.SecurityPrivilegeName,
                    securityPrivilegeSortOrder = securityPrivilege.SecurityPrivilegeSortOrder
                };

                context.SecurityPrivilege.Add(newSecurityPrivilege);
                context.SaveChanges();
            }
        }

        #endregion Security Privileges

        #region Security User Privileges

        /// <summary>
        /// Returns null for an unknown id; only the link's own id and its user and privilege values
        /// are copied.
        /// </summary>
        public SecurityUserPrivilege GetSecurityUserPrivilegeById(int securityUserPrivilegeId)
        {
            using (var context = CreateDbContext())
            {
                var user = context.SecurityUserPrivilege.Where(w => w.securityUserPrivilegeId == securityUserPrivilegeId);
                return user.Select(s => new SecurityUserPrivilege { SecurityUserPrivilegeId = s.securityUserPrivilegeId, SecurityPrivilegeId = s.securityPrivilegeId, SecurityUserId = s.securityUserId }).SingleOrDefault();
            }
        }

        /// <summary>
        /// Unlike AddSecurityUser this returns nothing; the id of the new link is delivered by
        /// writing it into the argument after SaveChanges.
        /// </summary>
        public void AddSecurityUserPrivilege(SecurityUserPrivilege securityUserPrivilege)
        {
            using (var context = CreateDbContext())
            {
                var newSecurityUserPrivilege = new dorvaRel.ORM.SecurityUserPrivilege
                {
                    securityPrivilegeId = securityUserPrivilege.SecurityPrivilegeId,
                    securityUserId = securityUserPrivilege.SecurityUserId
                };

                context.SecurityUserPrivilege.Add(newSecurityUserPrivilege);
                context.SaveChanges();

                securityUserPrivilege.SecurityUserPrivilegeId = newSecurityUserPrivilege.securityUserPrivilegeId;
            }
        }

        /// <summary>
        /// Like DeleteSecurityUserById, a missing id is ignored.
        /// </summary>
        public void DeleteSecurityUserPrivilegeById(int securityUserPrivilegeId)
        {
            using (var context = CreateDbContext())
            {
                var users = context.SecurityUserPrivilege.Where(w => w.securityUserPrivilegeId == securityUserPrivilegeId);
                var existedPrivilege = users.SingleOrDefault();

                if (existedPrivilege != null)
                {
                    context.SecurityUserPrivilege.Remove(existedPrivilege);
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// True when at least one link row pairs this user with this privilege, so extra duplicate
        /// rows do not change the answer. ReadSecurityPrivilige calls this once per
        /// already-registered field in non-admin mode.
        /// </summary>
        public bool HasSecurityUserOwnPrivilege(int securityUserId, Guid securityPrivilegeId)
        {
            using (var context = CreateDbContext())
            {
                var user = context.SecurityUserPrivilege.Where(w => w.securityUserId == securityUserId && w.securityPrivilegeId == securityPrivilegeId);
                return user.Any();
            }
        }

        #endregion Security User Privileges

        #region Auxilliary Business

        /// <summary>
        /// Compares the stored value exactly against the given string, limited to the one user id
        /// passed in. The caller must supply the password already in its stored form, since nothing
        /// here transforms it.
        /// </summary>
        public bool IsAdminPassword(int defaultAdminSecurityUserId, string encryptedPassword)
        {
            using (var context = CreateDbContext())
            {
                var user = context.SecurityUser.Where(w => w.securityUserId == defaultAdminSecurityUserId && w.securityUserPassword == encryptedPassword);
                return user.Any();
            }
        }

        public SecurityUser GetAuthorisedSecurityUser(string securityUserName, string encryptedPassword, bool isAdminPassword = false)
        {
            using (var context = CreateDbContext())
            {
                var users = context.SecurityUser;
                // When several rows share the name, ordering by securityUserId makes the lowest id
                // win. If isAdminPassword is true the password test is dropped and the name alone
                // picks the user.
                var user = users
                    .Where(w => w.securityUserName == securityUserName && ((w.securityUserPassword == encryptedPassword) || isAdminPassword))
                    .OrderBy(o => o.securityUserId)
                    .FirstOrDefault();

                // The match is reloaded through GetSecurityUserById, which opens a second context
                // while this one is still open, so the result has the same three-field shape as
                // other user reads.
                if (user != null)
                    return GetSecurityUserById(user.securityUserId);
            }

            return null;
        }

        /// <summary>
        /// For each marked field the code resets the flag to false, registers the privilege if its
        /// row is missing, then decides the flag. A row created in this call gives true only in
        /// admin mode; an existing row is handed to ReadSecurityPrivilige. Example: a non-admin
        /// user linked only to AllowAddAccount's Guid ends with AllowAddAccount true and the other
        /// 36 flags false. With all 37 rows already present, that read opens 74 contexts: one
        /// existence check and one link check per field.
        /// </summary>
        public void ReadSecurityPriviliges(int securityUserId, bool isAdminMode)
        {
            // Only public instance fields are examined, so a flag declared as a property or a
            // non-public field would never be set or registered.
            var fields = CurrentLoggedSecurityUserSecurityAttributes.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
            foreach (var fi in fields)
            {
                foreach (var a in fi.GetCustomAttributes(typeof(SecurityEntityAttribute), false))
                {
                    // The reset matters because the same SecurityAttributes object is reused;
                    // without it, a flag granted to a previous user would survive a read for a
                    // user who lacks it.
                    fi.SetValue(CurrentLoggedSecurityUserSecurityAttributes, false);
                    var registered = RegisterSecurityPrivilige(a as SecurityEntityAttribute);
                    if (!registered)
                        ReadSecurityPrivilige(fi, (SecurityEntityAttribute)a, securityUserId, isAdminMode, CurrentLoggedSecurityUserSecurityAttributes);
                    else if (isAdminMode)
                        fi.SetValue(CurrentLoggedSecurityUserSecurityAttributes, true);
                }
            }
        }

        /// <summary>
        /// In admin mode the field is set to true without querying. Otherwise it is set to true only when a
        /// SecurityUserPrivilege row links this user to the attribute's Guid. Each call opens its
        /// own context.
        /// </summary>
        private void ReadSecurityPrivilige(FieldInfo fi, SecurityEntityAttribute attr, int securityUserId, bool isAdminMode, SecurityAttributes securityAttributes)
        {
            if (!isAdminMode)
            {
                if (HasSecurityUserOwnPrivilege(securityUserId, attr.Id))
                    fi.SetValue(securityAttributes, true);
            }
            else
                fi.SetValue(securityAttributes, true);
        }

        /// <summary>
        /// The check and the insert use separate contexts. The return value is true only when the
        /// row was absent and has now been inserted, and false when the row already existed.
        /// </summary>
        private bool RegisterSecurityPrivilige(SecurityEntityAttribute a)
        {
            var isPrivilegeRegistered = !SecurityPrivilegeExists(a.Id);

            if (isPrivilegeRegistered)
            {
                // Name, group, part and sort order are copied only on first insert. Editing them
                // on an existing attribute never updates the stored row, because an existing Guid
                // skips this branch.
                var newPrivilege = new SecurityPrivilege
                {
                    SecurityPrivilegeId = a.Id,
                    SecurityPrivilegeName = a.Name,
                    SecurityPrivilegeGroup = a.Group,
                    SecurityPrivilegePart = a.Part,
                    SecurityPrivilegeSortOrder = a.SortOrder
                };
                CreateNewSecurityPrivilege(newPrivilege);
            }

            return isPrivilegeRegistered;
        }


        /// <summary>
        /// Each Boolean field carrying a SecurityEntityAttribute is one privilege, and adding a
        /// field with a new Guid registers it on the next ReadSecurityPriviliges. Changing a Guid
        /// leaves old grants pointing at the former id, so for non-admin users the flag reads false
        /// until grants are made again.
        /// </summary>
        public class SecurityAttributes
        {
            public SecurityAttributes()
            { }

            [SecurityEntityAttribute("{9E2F832C-B520-4b8d-AF34-3C9A1E006F26}", "Modyfikacja prezentacji danych", "Ogólne", "Ogólne", 0)]
            public Boolean AllowCustomization;
            [SecurityEntityAttribute("{0C885A69-81E7-4425-A567-BE57F41F881C}", "Dostęp do \"Lista rachunków\"", "Ogólne", "Lista rachunków", 10)]
            public Boolean AllowAccessAccountsScreen;
            /// <summary>
            /// Several fields share a sort order (three use 11 here). GetSecurityUserPrivileges
            /// orders by group then sort order, so ties are left to the database.
            /// </summary>
            [SecurityEntityAttribute("{B8B419BD-E679-4ef0-A976-BA1BD3F2DBF7}", "Dodawanie rachunków bankowych", "Zarządzanie rachunkami", "Lista rachunków", 11)]
            public Boolean AllowAddAccount;
            [SecurityEntityAttribute("{591C62FF-D592-451a-803A-57E1B4ECACF1}", "Edycja rachunków bankowych", "Zarządzanie rachunkami", "Lista rachunków", 11)]
            public Boolean AllowEditAccount;
            [SecurityEntityAttribute("{DB1FF7E4-751B-49bd-872F-8867B3DC7DD7}", "Usuwanie rachunków bankowych", "Zarządzanie rachunkami", "Lista rachunków", 11)]
            public Boolean AllowDeleteAccount;
            [SecurityEntityAttribute("{56C7C05B-C1C0-4427-B2F8-2C042505D852}", "Aktualizacja sald na rachunkach", "Monitor rachunków", "Lista rachunków", 12)]
            public Boolean AllowUpdateAccountBalance;
            [SecurityEntityAttribute("{BCE6601C-78B7-449e-92E0-92C342B3E30F}", "Wprowadzanie danych do logowania", "Monitor rachunków", "Lista rachunków", 12)]
            public Boolean AllowProvideAccountLogonData;
            [SecurityEntityAttribute("{AF596490-A6E8-41bf-8A01-94961119C858}", "Monitorowanie rachunków bankowych", "Monitor rachunków", "Lista rachunków", 12)]
            public Boolean AllowEnableAccountMonitoring;
            [SecurityEntityAttribute("{1C039EEA-2CA4-4bdb-98C5-F4AA3285E783}", "Konfiguracja pluginów", "Rozszerzenia", "Lista rachunków", 13)]
            public Boolean AllowAccessPlugins;
            [SecurityEntityAttribute("{E57F1221-961D-424b-9425-7B51C1B5214B}", "Dostęp do \"Operacje na rachunku\"", "Ogólne", "Operacje na rachunku", 20)]
            public Boolean AllowAccessTransactionScreen;
            [SecurityEntityAttribute("{2DDEF08B-8C2F-46af-B3E2-EC620C0BD51B}", "Dodawanie operacji do rachunku", "Operacje na rachunku", "Operacje na rachunku", 21)]
            public Boolean AllowAddTransaction;
            [SecurityEntityAttribute("{E38A86DE-A0CB-4bdf-97A9-26E39F86ADBB}", "Edycja operacji do rachunku", "Operacje na rachunku", "Operacje na rachunku", 21)]
            public Boolean AllowEditTransaction;
            [SecurityEntityAttribute("{7CFC05B8-5C4D-4bda-AD5F-957A8022B3A3}", "Usuwanie operacji do rachunku", "Operacje na rachunku", "Operacje na rachunku", 21)]
            public Boolean AllowDeleteTransaction;
            [SecurityEntityAttribute("{899677D6-FB58-4033-8ADE-C8209F1B6435}", "Skopiuj do schowka", "Operacje na rachunku", "Operacje na rachunku", 21)]
            public Boolean AllowClipboardCopy;
            [SecurityEntityAttribute("{051BF8C8-0573-4863-8E0D-C951446C7F5C}", "Podgląd wydruku operacji...", "Operacje na rachunku", "Operacje na rachunku", 21)]
            public Boolean AllowPrintTransactions;
            [SecurityEntityAttribute("{FA876105-C6A4-43a0-8A34-2BE43B226E54}", "Edycja notatki bezpośrednio z listy operacji", "Operacje na rachunku", "Operacje na rachunku", 21)]
            public Boolean AllowEditNoteFromGrid;
            [SecurityEntityAttribute("{4173C99D-74F4-4a2e-8428-210D0064B6F6}", "Edycja grupy operacji bezpośrednio z listy operacji", "Operacje na rachunku", "Operacje na rachunku", 21)]
            public Boolean AllowEditGroupFromGrid;
            [SecurityEntityAttribute("{A419D848-788F-45c8-B4FD-6805CE3AAED5}", "Edycja statusu operacji bezpośrednio z listy operacji", "Operacje na rachunku", "Operacje na rachunku", 21)]
            public Boolean AllowEditStatusFromGrid;
            [SecurityEntityAttribute("{014DF085-EA3B-4533-89FB-BBDD86F30D1C}", "Przekaż wybrane operacje do pluginu...", "Operacje na rachunku", "Operacje na rachunku", 21)]
            public Boolean AllowSendNotificationToPlugin;
            [SecurityEntityAttribute("{DD2BABED-E7E1-4eae-A59B-880E5101EB79}", "Dostęp do filtra głównego", "Filtrowanie operacji", "Operacje na rachunku", 24)]
            public Boolean AllowAccessGeneralFilter;
            [SecurityEntityAttribute("{6C5A1250-2D0D-40f9-AF18-097324B11A3E}", "Dostęp do filtra zaawansowanego", "Filtrowanie operacji", "Operacje na rachunku", 24)]
            public Boolean AllowAccessAdvFilter;
            /// <summary>
            /// A Force flag is read exactly like the Allow flags: true when granted or in admin
            /// mode.
            /// </summary>
            [SecurityEntityAttribute("{6E21847B-8379-48c4-BE9F-9B549D06DF53}", "Wymuszaj użycie filtra uzupełniającego", "Filtrowanie operacji", "Operacje na rachunku", 24)]
            public Boolean ForceUseEmbededFilterInGeneralFilter;
            [SecurityEntityAttribute("{8F3CD785-A78C-4162-95F2-F41768AECBCE}", "Dodawanie filtrów użytkownika", "Filtrowanie operacji", "Operacje na rachunku", 24)]
            public Boolean AllowAddUserFilters;
            [SecurityEntityAttribute("{DF8F5CBF-A5DB-4c35-A58B-0E3EABD46AE8}", "Usuwanie filtrów użytkownika", "Filtrowanie operacji", "Operacje na rachunku", 24)]
            public Boolean AllowDeleteUserFilters;
            [SecurityEntityAttribute("{02C8E197-AE84-4a19-8984-123D6500106B}", "Edytowanie filtrów użytkownika", "Filtrowanie operacji", "Operacje na rachunku", 24)]
            public Boolean AllowEditUserFilters;
            [SecurityEntityAttribute("{C3836582-7CC1-426a-B54D-298FE72FF31D}", "Budowanie filtra użytkownika", "Filtrowanie operacji", "Operacje na rachunku", 24)]
            public Boolean AllowBuildUserFilters;
            /// <summary>
            /// Sort order 22 follows fields using 24. Declaration order has no effect, since
            /// listings use the stored group and sort order.
            /// </summary>
            [SecurityEntityAttribute("{FB644649-615D-4587-9BD9-8C9AC292FC41}", "Importuj operacje z...", "Import danych", "Operacje na rachunku", 22)]
            public Boolean AllowImportTransactionsFrom;
            [SecurityEntityAttribute("{4929C111-A57E-4859-BBDA-9F00E1726F87}", "Pobierz operacje z...", "Import danych", "Operacje na rachunku", 22)]
            public Boolean AllowDownloadTransactionsFrom;
            [SecurityEntityAttribute("{E714D7EA-0912-4e97-A407-80428548DAB2}", "Eksportuj dane do pliku...", "Eksport danych", "Operacje na rachunku", 23)]
            public Boolean AllowExportTransactionsTo;
            [SecurityEntityAttribute("{9CD3BAA6-996E-4483-8A31-DEE00D4FC16B}", "Eksportuj zlecenia płatności...", "Eksport danych", "Operacje na rachunku", 23)]
            public Boolean AllowExportPaymentOrders;
            [SecurityEntityAttribute("{A32919E0-2D31-4814-9F09-E4491DE89745}", "Dostęp do \"Generuj raport\"", "Raporty", "Operacje na rachunku", 25)]
            public Boolean AllowGenerateReport;
            [SecurityEntityAttribute("{45763635-94A0-4b8e-A7EC-3C8881470F9E}", "Dostęp do \"Edytuj szablon raportu\"", "Raporty", "Operacje na rachunku", 25)]
            public Boolean AllowEditReportTemplate;
            [SecurityEntityAttribute("{3F37087C-AD15-418d-943C-DDEE7A221F9B}", "Dostęp do \"O programie\"", "Ogólne", "O programie", 30)]
            public Boolean AllowAccessAboutProgramScreen;
            [SecurityEntityAttribute("{EE204A72-5145-4990-BF60-F22C310A20E1}", "Dostęp do \"Ustawienia\"", "Ustawienia programu", "O programie", 31)]
            public Boolean AllowEditAppSettings;
            [SecurityEntityAttribute("{77157AD5-9370-4dfb-A404-D2AFA43FE15B}", "Dostęp do \"Użytkownicy i uprawnienia\"", "Ustawienia programu", "O programie", 32)]
            public Boolean AllowEditUsersAndSecurity;
            [SecurityEntityAttribute("{28639250-630B-4777-85D7-BF390A7F4EE6}", "Dostęp do \"Słowniki użytkownika\"", "Ustawienia programu", "O programie", 33)]
            public Boolean AllowEditRefTables;
            [SecurityEntityAttribute("{8523E9FE-8ACF-4A48-B807-C2925A3399E1}", "Dostęp do \"Moja firma\"", "Ogólne", "Moja firma", 50)]
            public Boolean AllowAccessMojaFirmaScreen;
        }

        #endregion Auxilliary Business

        #region Other methods

        /// <summary>
        /// Returns the earliest systemVersionData over all SystemVersion rows, with Min evaluated
        /// by the database.
        /// </summary>
        public DateTime? GetDbCreateDate()
        {
            using (var context = CreateDbContext())
            {
                return context.SystemVersion.Select(s=>s.systemVersionData).Min();
            }
        }

        #endregion Other methods
    

        /// <summary>
        /// Wszystkie rachunki z zaznaczeniem (Selected) tych przypisanych użytkownikowi.
        /// </summary>
        public List<SecurityUserAccountsList> GetSecurityUserAccounts(int securityUserId)
        {
            using (var context = CreateDbContext())
            {
                // The inner query looks for this user's link to each account, and the int? cast
                // makes FirstOrDefault give null rather than 0 when none exists. Example: user 3
                // linked to account 7 through link 12 gives SecurityUserAccountId 12,
                // SecurityUserId 3 and Selected true, while an unlinked account gives null, null
                // and false. The conditional mapping runs after ToList, in memory.
                return context.Account.OrderBy(o => o.accountName).Select(s => new
                {
                    s.accountId,
                    s.accountName,
                    s.accountIsClosed,
                    sua = context.SecurityUserAccount.Where(w => w.accountId == s.accountId && w.securityUserId == securityUserId).Select(x => (int?)x.securityUserAccountId).FirstOrDefault()
                }).ToList().Select(s => new SecurityUserAccountsList
                {
                    AccountId = s.accountId,
                    AccountName = s.accountName,
                    AccountIsClosed = s.accountIsClosed,
                    SecurityUserAccountId = s.sua,
                    SecurityUserId = s.sua.HasValue ? securityUserId : (int?)null,
                    Selected = s.sua.HasValue
                }).ToList();
            }
        }

        /// <summary>
        /// Wszystkie uprawnienia z zaznaczeniem (Selected) tych nadanych użytkownikowi.
        /// </summary>
        public List<SecurityUserPrivilegesList> GetSecurityUserPrivileges(int securityUserId)
        {
            using (var context = CreateDbContext())
            {
                // Uses the navigation property instead of a separate join. If a user has more than
                // one link to the same privilege, only one link id is reported. Privileges appear
                // here only after ReadSecurityPriviliges has inserted their rows.
                return context.SecurityPrivilege.OrderBy(o => o.securityPrivilegeGroup).ThenBy(o => o.securityPrivilegeSortOrder).Select(s => new
                {
                    s.securityPrivilegeId,
                    s.securityPrivilegeName,
                    s.securityPrivilegeGroup,
                    s.securityPrivilegePart,
                    s.securityPrivilegeSortOrder,
                    sup = s.SecurityUserPrivilege.Where(w => w.securityUserId == securityUserId).Select(x => (int?)x.securityUserPrivilegeId).FirstOrDefault()
                }).ToList().Select(s => new SecurityUserPrivilegesList
                {
                    SecurityPrivilegeId = s.securityPrivilegeId,
                    SecurityPrivilegeName = s.securityPrivilegeName,
                    SecurityPrivilegeGroup = s.securityPrivilegeGroup,
                    SecurityPrivilegePart = s.securityPrivilegePart,
                    SecurityPrivilegeSortOrder = s.securityPrivilegeSortOrder,
                    SecurityUserPrivilegeId = s.sup,
                    SecurityUserId = s.sup.HasValue ? securityUserId : (int?)null,
                    Selected = s.sup.HasValue
                }).ToList();
            }
        }
}
}
