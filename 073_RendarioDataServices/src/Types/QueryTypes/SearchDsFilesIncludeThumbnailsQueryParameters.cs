/*
 * Lists the where-clause filters for searching files with thumbnails included: base file name,
 * creation time, file type id, parent id and user name. Every filter has a static field shared by
 * the whole class, exposed by a property that recreates a default object if the field is null. The
 * constructor also gives each instance five new objects of the same types in the inherited
 * _paramsList, all tagged WhereClause. The static objects and the list entries are not linked in
 * this class.
 */
using System.Runtime.Serialization;
using Rendario.DataServices.Types;
using Rendario.DataServices.Types.QueryTypes;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
    public class SearchDsFilesIncludeThumbnailsQueryParameters : QueryParameters
    {
        /// <summary>
        /// A single class-wide object, tagged WhereClause, read and replaced through BaseFileName
        /// by all instances.
        /// </summary>
        static BaseFileNameParameter _baseFileName = new BaseFileNameParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static BaseFileNameParameter BaseFileName
        {
            set
            {
                _baseFileName = value;
                
            }
            get 
            {
                // If BaseFileName was set to null, a fresh default is stored and returned. It
                // lacks the WhereClause role, so a caller relying on that role must set it again.
                if (_baseFileName == null)
                    _baseFileName = new BaseFileNameParameter();

                return _baseFileName; 
            }
        }

        static CreatedDatetimeParameter _createdDatetime = new CreatedDatetimeParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static CreatedDatetimeParameter CreatedDatetime
        {
            set
            {
                _createdDatetime = value;
                
            }
            get 
            {
                if (_createdDatetime == null)
                    _createdDatetime = new CreatedDatetimeParameter();

                return _createdDatetime; 
            }
        }

        static FileTypeIDParameter _fileTypeID = new FileTypeIDParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static FileTypeIDParameter FileTypeID
        {
            set
            {
                _fileTypeID = value;
                
            }
            get 
            {
                if (_fileTypeID == null)
                    _fileTypeID = new FileTypeIDParameter();

                return _fileTypeID; 
            }
        }

        static ParentIDParameter _parentID = new ParentIDParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ParentIDParameter ParentID
        {
            set
            {
                _parentID = value;
                
            }
            get 
            {
                // ParentID follows the same lazy rule; its rebuilt object keeps the parameter
                // type's default Role.
                if (_parentID == null)
                    _parentID = new ParentIDParameter();

                return _parentID; 
            }
        }

        static UserNameParameter _userName = new UserNameParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static UserNameParameter UserName
        {
            set
            {
                _userName = value;
                
            }
            get 
            {
                if (_userName == null)
                    _userName = new UserNameParameter();

                return _userName; 
            }
        }

        

		/// <summary>
		/// Each instance appends five new WhereClause parameters to _paramsList in declaration
		/// order, independent of the static properties.
		/// </summary>
		public SearchDsFilesIncludeThumbnailsQueryParameters()
        {
            _paramsList.Add( new BaseFileNameParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new CreatedDatetimeParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new FileTypeIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ParentIDParameter {Role = ParameterRole.WhereClause});
			// Fifth and last entry, giving one list item per static filter.
			_paramsList.Add( new UserNameParameter {Role = ParameterRole.WhereClause});
			
        }

		

    }
}
