/*
 * Describes the recipe-site-metrology query's two inputs, a single recipe activity exec ID and a
 * list of them, both in the SetVariables role. Each instance appends its own fresh pair to the
 * inherited _paramsList. The static fields and properties hold a separate pair shared by all
 * instances.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
	public class RecipeSiteMetrologyQueryParameters : QueryParameters
	{
		#region instance parameters

		private static RecipeActivityExecIDParameter _recipeActivityExecID = new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables };
		/// <summary>
		/// The single ID and the ID list are distinct parameter types, so both are present and both
		/// carry SetVariables; neither is a WhereClause parameter.
		/// </summary>
		private static RecipeActivityExecIDListParameter _recipeActivityExecIDList = new RecipeActivityExecIDListParameter { Role = ParameterRole.SetVariables };
		#endregion //instance parameters

		#region property accessors

		[DataMember]
		public static RecipeActivityExecIDParameter RecipeActivityExecID
		{
			get
			{
				// A null here only follows a set to null, and the new object is created with no
				// Role assigned.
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
		#endregion //property accessors
		
		#region constructor
		
		/// <summary>
		/// Parameters for the "RecipeSiteMetrology" query
		/// </summary>
		public RecipeSiteMetrologyQueryParameters()
		{			
			//instance parameters (SetVariables) 
			_paramsList.Add(new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new RecipeActivityExecIDListParameter { Role = ParameterRole.SetVariables });
		}
		#endregion //constructor
	}
}
