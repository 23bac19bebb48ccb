/*
 * Describes the three inputs of the TemLink150SiteListExt query: a recipe activity exec ID, a list
 * of those IDs and a slot map XML parameter. All three are in the SetVariables role and none is
 * WhereClause. Each instance appends its own fresh trio to the inherited _paramsList, separate
 * from the shared static fields.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
	public class TemLink150SiteListExtQueryParameters : QueryParameters
	{
		#region instance parameters

		private static RecipeActivityExecIDParameter _recipeActivityExecID = new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables };
		private static RecipeActivityExecIDListParameter _recipeActivityExecIDList = new RecipeActivityExecIDListParameter { Role = ParameterRole.SetVariables };
		/// <summary>
		/// Adds slot map XML on top of the same two recipe activity exec parameters that
		/// RecipeSiteMetrologyQueryParameters declares, with the same SetVariables role.
		/// </summary>
		private static SlotMapXmlParameter _slotMapXml = new SlotMapXmlParameter { Role = ParameterRole.SetVariables };
		#endregion //instance parameters

		#region property accessors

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
			set { _recipeActivityExecID = value; }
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
			set { _recipeActivityExecIDList = value; }
		}

		[DataMember]
		public static SlotMapXmlParameter SlotMapXml
		{
			get
			{
				// Reached only after SlotMapXml is set to null. The rebuilt object has no Role
				// assigned.
				if (_slotMapXml == null)
				{
					_slotMapXml = new SlotMapXmlParameter();
				}
				return _slotMapXml;
			}
			set { _slotMapXml = value; }
		}
		#endregion //property accessors
		
		#region constructor
		
		/// <summary>
		/// Parameters for the "TemLink150SiteListExt" query
		/// </summary>
		public TemLink150SiteListExtQueryParameters()
		{			
			//instance parameters (SetVariables) 
			_paramsList.Add(new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new RecipeActivityExecIDListParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new SlotMapXmlParameter { Role = ParameterRole.SetVariables });
		}
		#endregion //constructor
	}
}
