/*
 * Holds a user account as plain managed values: login, full name, description, database id and a
 * disabled flag, all readable and writable through virtual properties. The pointer constructor
 * copies these once from a native account record, so later native changes are not seen and edits
 * here are not written back.
 */
namespace Solrovan.Sys
{
    using static Solrovan.Sys.Administration;

    unsafe class FentetorUser : IUser
    {
        private string _Login;
        private string _FullName;
        private string _Description;
        private int _DbId;
        private bool _Disabled;

        private void Init()
        {
            // Defaults are empty strings rather than null, so a user built without a record, or
            // from a null pointer, returns null from its string properties only if a setter
            // assigns null.
            this._DbId = 0;
            this._Login = "";
            this._FullName = "";
            this._Description = "";
            this._Disabled = false;
        }

        public FentetorUser()
        {
            this.Init();
        }

        public FentetorUser(ACC_USER* user)
        {
            this.Init();
            if (user != null)
            {
                this._Login = new string(Module1.GetAtlStringBuffer(&user->RegName));
                this._FullName = new string(Module1.GetAtlStringBuffer(&user->FullName));
                this._Description = new string(Module1.GetAtlStringBuffer(&user->Description));
                // Any nonzero native value counts as disabled.
                bool flag = user->Disabled != 0;
                this._Disabled = flag;
                this._DbId = user->DbId;
            }
        }

        public virtual string Login
        {
            get
            {
                return this._Login;
            }
            set
            {
                this._Login = value;
            }
        }

        public virtual string FullName
        {
            get
            {
                return this._FullName;
            }
            set
            {
                this._FullName = value;
            }
        }

        public virtual string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }

        public virtual int DbId
        {
            get
            {
                return this._DbId;
            }
            set
            {
                this._DbId = value;
            }
        }

        public virtual bool Disabled
        {
            get
            {
                return this._Disabled;
            }
            set
            {
                this._Disabled = value;
            }
        }
    }
}
