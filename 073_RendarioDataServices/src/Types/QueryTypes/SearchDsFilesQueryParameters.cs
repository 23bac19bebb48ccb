/*
 * Describes the searchable fields of a file search twice: five static fields and properties shared
 * process-wide, each created once with the WhereClause role, and five fresh WhereClause parameters
 * that each constructed instance adds to the inherited _paramsList. The two sets never share
 * objects, so assigning a static property does not alter any instance.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
	[DataContractAttribute()]
	public class SearchDsFilesQueryParameters : QueryParameters {
		/// <summary>
		/// Static initializers run once for the type, and all five fields take WhereClause.
		/// </summary>
		static BaseFileNameParameter _baseFileName = new BaseFileNameParameter() { Role = ParameterRole.WhereClause };
		static CreatedDatetimeParameter _createdDatetime = new CreatedDatetimeParameter() { Role = ParameterRole.WhereClause };
		static FileTypeIDParameter _fileTypeID = new FileTypeIDParameter() { Role = ParameterRole.WhereClause };
		static ParentIDParameter _parentID = new ParentIDParameter() { Role = ParameterRole.WhereClause };
		static UserNameParameter _userName = new UserNameParameter() { Role = ParameterRole.WhereClause };

        /// <summary>
        /// Returns the shared field and creates a new one when it has been set to null.
        /// </summary>
        [DataMemberAttribute()]
        public static BaseFileNameParameter BaseFileName {
            get
            {
                // For example, after BaseFileName = null the next read builds a parameter whose
                // Role is whatever its constructor sets, not WhereClause.
                if (_baseFileName == null)
                {
                    _baseFileName = new BaseFileNameParameter();
                }
                return _baseFileName;
            }
            set
            {
                // Accepts null without a check; the getter replaces it on the next read.
                _baseFileName = value;
            }
        }

        /// <summary>
        /// Same get-or-create rule.
        /// </summary>
        [DataMemberAttribute()]
        public static CreatedDatetimeParameter CreatedDatetime {
            get
            {
                if (_createdDatetime == null)
                {
                    _createdDatetime = new CreatedDatetimeParameter();
                }
                return _createdDatetime;
            }
            set
            {
                _createdDatetime = value;
            }
        }

        /// <summary>
        /// A rebuilt FileTypeIDParameter loses its WhereClause role.
        /// </summary>
        [DataMemberAttribute()]
        public static FileTypeIDParameter FileTypeID {
            get
            {
                if (_fileTypeID == null)
                {
                    _fileTypeID = new FileTypeIDParameter();
                }
                return _fileTypeID;
            }
            set
            {
                _fileTypeID = value;
            }
        }

        /// <summary>
        /// Follows the shared lazy pattern.
        /// </summary>
        [DataMemberAttribute()]
        public static ParentIDParameter ParentID {
            get
            {
                if (_parentID == null)
                {
                    _parentID = new ParentIDParameter();
                }
                return _parentID;
            }
            set
            {
                _parentID = value;
            }
        }

        /// <summary>
        /// Not the same object as the UserNameParameter in an instance's list.
        /// </summary>
        [DataMemberAttribute()]
        public static UserNameParameter UserName {
            get
            {
                if (_userName == null)
                {
                    _userName = new UserNameParameter();
                }
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        /// <summary>
        /// Adds five new WhereClause parameters in enumeration order; each instance has its own
        /// objects.
        /// </summary>
        public SearchDsFilesQueryParameters() {
			_paramsList.Add(new BaseFileNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new CreatedDatetimeParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new FileTypeIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ParentIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new UserNameParameter { Role = ParameterRole.WhereClause });
		}
	}
}
