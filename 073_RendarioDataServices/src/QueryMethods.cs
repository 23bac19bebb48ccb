using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Rendario.DataServices.Types;
using Rendario.DataServices.Types.QueryTypes;

namespace Rendario.DataServices
{
    /// <summary>
    /// Groups the query and search calls to the data service. Each typed search checks the query
    /// type on the client before any service call is made.
    /// </summary>
    public class QueryMethods
    {
        private readonly Service service;

        internal QueryMethods(Service svc)
        {
            service = svc;
        }

        /// <summary>
        /// Gets a list of Activity Executions based on the given query. 
        /// QueryType.SearchActivityExecutions, QueryType.SearchActivityExecutionsForMetrology, 
        /// QueryType.SearchActivityExecutionsIncludeChildren, QueryType.SearchActivityExecutionSubtree,
        /// and QueryType.SearchActivityExecutionsWithItem are all supported.
        /// </summary> 
        /// <param name="query">The query to execute.</param>
        public List<ActivityExecution> SearchActivityExecutions(Query query)
        {
            // Null args are passed on here. The overload replaces them with a default instance.
            return this.SearchActivityExecutions(query, null);
        }


        /// <summary>
        /// Gets a list of activity executions based on the given query and method args. 
        /// QueryType.SearchActivityExecutions, QueryType.SearchActivityExecutionsForMetrology, 
        /// QueryType.SearchActivityExecutionsIncludeChildren, QueryType.SearchActivityExecutionSubtree,
        /// and QueryType.SearchActivityExecutionsWithItem are all supported.
        /// </summary> 
        /// <param name="query">The query to execute.</param>
        /// <param name="args">Additional method parameters, for filtering etc.</param>
        public List<ActivityExecution> SearchActivityExecutions(Query query, SearchActivityExecutionsMethodArgs args)
        {
            // These are the only query types this method accepts. A new supported type has to be
            // added here, or validateQuery will reject it.
            Types.QueryTypes.QueryType[] qt =
                {
                            Types.QueryTypes.QueryType.SearchActivityExecutions,
                            Types.QueryTypes.QueryType.SearchActivityExecutionsForMetrology,
                            Types.QueryTypes.QueryType.SearchActivityExecutionsIncludeChildren,
                            Types.QueryTypes.QueryType.SearchActivityExecutionSubtree,
                            Types.QueryTypes.QueryType.SearchActivityExecutionsWithItem
                        };

            validateQuery(query, qt);

            return (List<ActivityExecution>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                // A null args value is replaced by a default instance, so the proxy never receives
                // null.
                return service.ServiceProxy.SearchActivityExecutions(query, (args ?? new SearchActivityExecutionsMethodArgs()));
            }, service);
        }

        /// <summary>
        /// Gets a list of Activity Versions based on the given query. 
        /// QueryType.SearchActivityVersions is the only supported query type.
        /// </summary> 
        /// <param name="query">The query to execute.</param>
        public List<ActivityVersion> SearchActivityVersions(Query query)
        {
            // The list holds a single type, so any other query type fails validation.
            Types.QueryTypes.QueryType[] qt = { Types.QueryTypes.QueryType.SearchActivityVersions };
            validateQuery(query, qt);

            return (List<ActivityVersion>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.SearchActivityVersions(query, null);
            }, service);
        }

        /// <summary>
        /// Gets a list of Agents based on the given query. 
        /// QueryType.SearchAgents is the only supported query type.
        /// </summary> 
        /// <param name="query">The query to execute.</param>
        public List<Agent> SearchAgents(Query query)
        {
            Types.QueryTypes.QueryType[] qt = { Types.QueryTypes.QueryType.SearchAgents };

            validateQuery(query, qt);

            return (List<Agent>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.SearchAgent(query, null);
            }, service);
        }

        /// <summary>
        /// Gets a list of DsFiles based on the given query. 
        /// Supported query types: SearchDsFiles, SearchDsFilesByActivityExecution, 
        ///   SearchDsFilesIncludeThumbnails, and SearchDsFilesByActivityExecutionIncludeThumbnails.
        /// Be careful, since some DsFiles may be large.
        /// </summary> 
        /// <param name="query">The query to execute.</param>
        public List<DsFile> SearchDsFiles(Query query)
        {

            Types.QueryTypes.QueryType[] qt = {
                            Types.QueryTypes.QueryType.SearchDsFiles, 
                            Types.QueryTypes.QueryType.SearchDsFilesByActivityExecution, 
                            Types.QueryTypes.QueryType.SearchDsFilesIncludeThumbnails,
                            Types.QueryTypes.QueryType.SearchDsFilesByActivityExecutionIncludeThumbnails
                            };

            validateQuery(query, qt);

            return (List<DsFile>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.SearchDsFiles(query, null);
            }, service);
        }

        /// <summary>
        /// Gets a list of results based on the given query. 
        /// QueryType.SearchResultsByActivityExecution is the only supported query type.
        /// </summary> 
        /// <param name="query">The query to execute.</param>
        public List<ResultBase> SearchResults(Query query)
        {
            Types.QueryTypes.QueryType[] qt = {
                            Types.QueryTypes.QueryType.SearchResultsByActivityExecution
                           };

            validateQuery(query, qt);

            return (List<ResultBase>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.SearchResults(query, null);
            }, service);
        }

        /// <summary>
        /// Gets a list of items based on the given query. 
        /// QueryType.SearchItemsByActivityExecution is the only supported query type.
        /// </summary> 
        /// <param name="query">The query to execute.</param>
        public List<Item> SearchItems(Query query)
        {
            Types.QueryTypes.QueryType[] qt = {
                            Types.QueryTypes.QueryType.SearchItemsByActivityExecution
                            };

            validateQuery(query, qt);

            return (List<Item>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.SearchItems(query, null);
            }, service);
        }

        /// <summary>
        /// Gets a list of Securables based on the given query.
        /// QueryType.SearchSecurables is the only supported query type.
        /// </summary>
        /// <param name="query">The query to execute.</param>
        public List<Securable> SearchSecurables(Query query)
        {
            Types.QueryTypes.QueryType[] qt = {
                            Types.QueryTypes.QueryType.SearchSecurables
                    };

            validateQuery(query, qt);

            return (List<Securable>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.SearchSecurables(query, null);
            }, service);
        }

        /// <summary>
        /// Executes a T-SQL query, used to retrieve lookup information from the Data Tables. 
        /// This is a low-level method and no user security is enforced. 
        /// This method was designed for methods that needed to access data and provide their own security,
        /// using the Data Services infrastructure.
        /// </summary>
        /// <param name="query">The SQL statement.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DataTable ExecuteSqlDataTable(string query, int hash)
        {
            // The call goes ahead only when the caller passes this string's GetHashCode value. On
            // .NET Core string hash codes are randomized per process, so the value must be
            // computed in the same process and cannot be stored or hard-coded. A null query throws
            // NullReferenceException here.
            if (query.GetHashCode() != hash)
            {
                throw new Types.DSSecurityException("** THIS SHOULD ONLY BE CALLED BY DATA SERVICES **");
            }

            return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.ExecuteSqlDataTable(query, null);
            }, service);
        }

        /// <summary>
        /// Executes a Postgresql SQL query, used to retrieve lookup information from the Data Tables. 
        /// This is a low-level method and no user security is enforced. 
        /// This method was designed for methods that needed to access data and provide their own security,
        /// using the Data Services infrastructure.
        /// </summary>
        /// <param name="query">The SQL statement.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DataTable ExecutePostgresSqlDataTable(string query, int hash)
        {
            // Same hash gate as ExecuteSqlDataTable. The hash must come from this exact query
            // string in the current process.
            if (query.GetHashCode() != hash)
            {
                throw new Types.DSSecurityException("** THIS SHOULD ONLY BE CALLED BY DATA SERVICES **");
            }

            return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.ExecutePostgresSqlDataTable(query, null);
            }, service);
        }

        /// <summary>
        /// Executes T-SQL and returns json containing the resulting data tables.
        /// This is a low-level method and no user security is enforced. 
        /// This method was designed for methods that needed to access data and provide their own security,
        /// using the Data Services infrastructure.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ExecuteSqlJson(string query, int hash)
        {
            // Same hash gate. Any change to the string after the hash was computed makes the call
            // throw DSSecurityException.
            if (query.GetHashCode() != hash)
            {
                throw new Types.DSSecurityException("** THIS SHOULD ONLY BE CALLED BY DATA SERVICES **");
            }

            return (string)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.ExecuteSqlJson(query, null);
            }, service);
        }

        /// <summary>
        /// Executes a T-SQL statement directly. 
        /// This is a low-level method and should primarily only be used for setup work or data cleanup.
        /// </summary>
        /// <param name="query">The SQL statement.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ExecuteSql(string tsql, int hash, bool breakOnFirstException = false)
        {
            // Same hash gate, applied to the statement text.
            if (tsql.GetHashCode() != hash)
            {
                throw new Types.DSSecurityException("** THIS SHOULD ONLY BE CALLED BY DATA SERVICES **");
            }

            ServiceHelper.ExecServiceMethod(delegate ()
            {
                service.ServiceProxy.ExecuteSql(tsql, null);
            }, service);
        }

        /// <summary>
        /// Executes a T-SQL statement directly. 
        /// This is a low-level method and should primarily only be used for setup work or data cleanup.
        /// </summary>
        /// <param name="query">The SQL statement.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ExecutePostgresSql(string tsql, int hash, bool breakOnFirstException = false)
        {
            // Same hash gate as ExecuteSql, applied to the statement text.
            if (tsql.GetHashCode() != hash)
            {
                throw new Types.DSSecurityException("** THIS SHOULD ONLY BE CALLED BY DATA SERVICES **");
            }

            ServiceHelper.ExecServiceMethod(delegate ()
            {
                service.ServiceProxy.ExecutePostgresSql(tsql, null);
            }, service);
        }

        /// <summary>
        /// Executes Postgresql SQL and returns json containing the resulting data tables.
        /// This is a low-level method and no user security is enforced. 
        /// This method was designed for methods that needed to access data and provide their own security,
        /// using the Data Services infrastructure.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ExecutePostgresSqlJson(string query, int hash)
        {
            // Same hash gate as ExecutePostgresSqlDataTable.
            if (query.GetHashCode() != hash)
            {
                throw new Types.DSSecurityException("** THIS SHOULD ONLY BE CALLED BY DATA SERVICES **");
            }

            return (string)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.ExecutePostgresSqlJson(query, null);
            }, service);
        }

        /// <summary>
        /// Executes a query against the dbo_Public views directly (adhoc) and returns a database DataTable.
        /// This can be used for bulk data retrival, reporting, data warehousing etc.
        /// Only use the dbo_Public VIEWS for querying against.
        /// Example: select * from dbo_Public.PublicElementTb where ElementID = -1
        /// </summary>
        /// <param name="query">The query to be executed.</param>
        public DataTable ExecuteQuery_Adhoc(Query query)
        {
            // The cast selects the DSID overload. A null filter means no agent filtering.
            return this.ExecuteQuery_Adhoc(query, (DSID)null);
        }

        /// <summary>
        /// Executes a query against the dbo_Public Views directly (adhoc) and returns a database DataTable.
        /// This can be used for bulk data retrival, reporting, data warehousing etc.
        /// Only use the dbo_Public VIEWS for querying against.
        /// Example: select * from dbo_Public.PublicElementTb where ElementID = -1
        /// </summary>
        /// <param name="query">The query to be executed.</param>
        public DataTable ExecuteQuery_Adhoc(Query query, DSID filterByAgentID)
        {
            // An args object is built only when the filter ID is neither null nor empty. Otherwise
            // the proxy receives null args.
            MethodArgs methodArgs = !DSID.IsNullOrEmpty(filterByAgentID) ? new MethodArgs() { FilterByAgentID = filterByAgentID.Value } : null;

            return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                // The query type is not validated here, unlike the typed search methods.
                return service.ServiceProxy.ExecuteQuery_Adhoc(query, null, -1, methodArgs);
            }, service);
        }

        /// <summary>
        /// Requests a DataServices command to be cancelled in the DataServices DataPortal. 
        /// The command unique id is returned in the DataServicesDataPortalException, when catching exceptions 
        /// on the client API.
        /// </summary>
        /// <param name="commandUniqueID"></param>
        public void RequestCommandCancellation(string commandUniqueID)
        {
            // The ID is forwarded as given, without a null or empty check.
            ServiceHelper.ExecServiceMethod(delegate ()
            {
                service.ServiceProxy.RequestCommandCancellation(commandUniqueID);
            }, service);
        }

        /// <summary>
        /// Executes a query for thumbnails.
        /// </summary> 
        /// <param name="query">The query to execute.</param>
        internal DataTable ExecuteQueryForThumbnails(Query query)
        {
            // The query type is not validated before this call.
            return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.ExecuteQueryForThumbnails(query, null);
            }, service);
        }

        /// <summary>
        /// Returns a list of Query Definitions for all data extracts configured for the given reporting role.
        /// </summary>
        /// <param name="reportingRole"></param>
        public List<QueryDefinition> GetConfiguredDataExtracts(DataExtractReportingRole reportingRole)
        {
            return this.GetConfiguredDataExtracts(reportingRole, null);
        }

        /// <summary>
        /// Returns a list of Query Definitions for all data extracts configured for the given reporting role.
        /// </summary>
        /// <param name="reportingRole"></param>
        public List<QueryDefinition> GetConfiguredDataExtracts(DataExtractReportingRole reportingRole, GetConfiguredDataExtractsMethodArgs args)
        {
            // A null args value is replaced by a default instance before the call.
            return (List<QueryDefinition>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.GetConfiguredDataExtracts(reportingRole, (args ?? new GetConfiguredDataExtractsMethodArgs()));
            }, service);
        }

        /// <summary>
        /// The dates and lists are forwarded unchanged. Only args gets a default.
        /// </summary>
        public List<SpearData> GetSpearData(DateTimeOffset startDtm, DateTimeOffset endDtm, List<int> dbidList, List<string> activityUniqueNameList, GetSpearDataMethodArgs args)
        {
            return (List<SpearData>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                // IncludeEnabledSourceToolsOnly is set to true only when args is null. Args
                // supplied by the caller are used exactly as given.
                return service.ServiceProxy.GetSpearData(startDtm, endDtm, dbidList, activityUniqueNameList, args ?? new GetSpearDataMethodArgs() { IncludeEnabledSourceToolsOnly = true}); 
            }, service);
        }

        #region -- Query Validations --

        /// <summary>
        /// Checks that the query is non-null and that its _type is in the supported list, throwing
        /// DSArgumentException for either failure. The null check comes first so that _type is
        /// never read from a null query. Because the parameter is an ICollection, the typed methods
        /// can pass their arrays directly.
        /// </summary>
        private static void validateQuery(Query query, ICollection<Types.QueryTypes.QueryType> supportedTypes)
        {
            if (query == null)
            {
                throw new Types.DSArgumentException("query is required.");
            }

            if (!supportedTypes.Contains(query._type))
            {
                throw new Types.DSArgumentException("Invalid query type.");
            }
        }

        #endregion
    }
}
