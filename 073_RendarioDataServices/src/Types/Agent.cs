using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// DsUser and DsRole are listed so that Agent-typed members can carry either subclass.
    /// </summary>
    [DataContract]                          // This attribute and DataMember attributes are for WCF -- remember to add more for WCF!
    [KnownType(typeof(DsUser))]
    [KnownType(typeof(DsRole))]
    public abstract class Agent : Element, ISaveable
    {
        #region Constructor
        protected Agent()
        {
            // New agents start active.
            IsActive = true;
        }
        #endregion

        #region Methods
        public static Agent Get(DSID agentID)
        {
            return DSInstance.Service.SecurityMethods.GetAgent(agentID);
        }

        public static Agent Get(string loginName)
        {
            return DSInstance.Service.SecurityMethods.GetAgent(loginName);
        }

        public void Save()
        {
            this.Service.SecurityMethods.SaveAgent(this);
        }

        /// <summary>
        /// Override to add validation about user 
        /// previously being assigned to Parts, etc.
        /// </summary>
        public override void Delete()
        {
            // Only the parameterless Delete goes through SecurityMethods. The Delete(bool)
            // overloads still use Element's generic deletion.
            this.Service.SecurityMethods.DeleteAgent(this);
        }

        private const string Salt = "PASSWORD_SALT_PLACEHOLDER";

        /// <summary>
        /// A null or empty password gives null, not a hash. Any other input gives a 32-byte SHA-256
        /// digest of the UTF-8 text with Salt appended.
        /// </summary>
        public static byte[] PasswordToHash(string pwdClearText)
        {
            if (string.IsNullOrEmpty(pwdClearText))
                return null;

            var SHA256 = new SHA256Managed() as HashAlgorithm;
            var hash = SHA256.ComputeHash(Encoding.UTF8.GetBytes(pwdClearText + Salt));
            return hash;
        }

        public bool PasswordEquals(string pwdClearText)
        {
            // An agent with no stored checksum matches a null or empty password. An empty password
            // hashes to null, so it never matches a stored checksum.
            if (PasswordChecksum == null && string.IsNullOrEmpty(pwdClearText))
            {
                return true;
            }
            var hash = PasswordToHash(pwdClearText);

            // if one is null but the other is not, then return false
            if ((PasswordChecksum == null && hash != null) || (PasswordChecksum != null && hash == null))
            {
                return false;
            }
            else if (PasswordChecksum == hash)
            {
                return true;
            }
            // if one is not null but the lengths are different, then return false
            else if (PasswordChecksum.Length != hash.Length)
            {
                return false;
            }
            else
            {
                for (var i = 0; i < PasswordChecksum.Length; i++)
                {
                    if (PasswordChecksum[i] != hash[i])
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion

        #region Properties

        internal override ElementType ElementType
        {
            get { return ElementType.Agent; }
        }
        // Declare properties as datamembers since WCF can't find these items otherwise
        // Declaring as [DataMember] in to the base class (here) does the trick to get the 
        // child class properties to be visible to the WCF framework.
        // This declaration here in the parent must be complete as written
        [DataMember]
        public string LoginName
        {
            get { return _loginName; }
            set
            {
                // Null is allowed. Otherwise the name is limited to 128 characters.
                if (value != null && value.Length > 128)
                {
                          throw new DSArgumentException("LoginName must be no longer than 128 characters.");
                }
                _loginName = value;
            }
        }
        [DataMember]
        public byte[] PasswordChecksum
        {
            get;
            set;
        }
        [DataMember]
        public bool IsActive
        {
            get;
            set;
        }

        internal virtual AgentType Type
        {
            get { return AgentType.Unknown; }
        }
        /// <summary>
        /// Mirrors Element.IsSystem, which is internal.
        /// </summary>
        public bool IsSystemAgent
        {
            get { return this.IsSystem; }
        }
        /// <summary>
        /// The base class shows only the login name. DsUser appends the person's name.
        /// </summary>
        public virtual string FullDisplayName
        {
            get { return this.LoginName; }
        }
        #endregion

        #region Fields
        private string _loginName;
        #endregion

    }
}
