using System.Runtime.Serialization;
using Rendario.DataServices.Types;

// ------------------------------------------------------------------------
// PRIVATE Rendario.Framework/QueryTypes/QueryTemLink150SiteListQueryParameters.cs
// ------------------------------------------------------------------------
namespace Rendario.DataServices.Types.QueryTypes
{
	/// <summary>
	/// This file contains the data contract definition for the query:
	/// QueryTemLink150SiteList.
	/// 
	/// Query site locations for used by TemLink150 context menu View Results
	/// 
	/// Defined for all parameters to the query.
	/// </summary>
	[DataContract]
	public class TemLink150SiteListQueryParameters : QueryParameters
	{
		/// <summary>
		/// Static and shared across all instances. If null is assigned, the next get returns a new
		/// object whose Role is not set here.
		/// </summary>
		[DataMember]
		public static RecipeActivityExecIDParameter RecipeActivityExecID
		{
			get
			{
				if (_recipeActivityExecID == null)
				{
					_recipeActivityExecID = new RecipeActivityExecIDParameter();
				}
				return _recipeActivityExecID;
			}
			set
			{
				_recipeActivityExecID = value;
			}
		}

		[DataMember]
		public static RecipeActivityExecIDListParameter RecipeActivityExecIDList
		{
			get
			{
				if (_recipeActivityExecIDList == null)
				{
					_recipeActivityExecIDList = new RecipeActivityExecIDListParameter();
				}
				return _recipeActivityExecIDList;
			}
			set
			{
				_recipeActivityExecIDList = value;
			}
		}

		// parameters singletons
		private static RecipeActivityExecIDParameter _recipeActivityExecID = new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables };
		/// <summary>
		/// Both the single ID and the ID list have the SetVariables role, so neither goes into the
		/// filter.
		/// </summary>
		private static RecipeActivityExecIDListParameter _recipeActivityExecIDList = new RecipeActivityExecIDListParameter { Role = ParameterRole.SetVariables };

		/// <summary>
		/// Constructs the instance of type TemLink150SiteListQueryParameters.
		/// 
		/// Add parameters to the _paramsList below for each parameter defined in this
		/// class.
		/// </summary>
		public TemLink150SiteListQueryParameters()
			: base()
		{
			// Add each parameter here ...
			_paramsList.Add(new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables });
			// The list gets its own objects in the same order and role as the static fields. Later
			// changes to the static properties do not reach these entries.
			_paramsList.Add(new RecipeActivityExecIDListParameter { Role = ParameterRole.SetVariables });
		}
	}
}
