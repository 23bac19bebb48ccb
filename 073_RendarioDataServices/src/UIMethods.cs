namespace Rendario.DataServices
{
    using System.Collections.Generic;

    using Rendario.DataServices.Types;
    using Rendario.DataServices.UI;

    /// <summary>
    /// Methods associated to UI tasks.
    /// </summary>
    public class UIMethods
    {
        /// <summary>
        /// The service.
        /// </summary>
        private readonly Service service;

        /// <summary>
        /// Cached after the first successful fetch and never refreshed for the life of this
        /// instance.
        /// </summary>
        private string _webServerAddress;

        private string _webSiteBaseAddress;

        /// <summary>
        /// Caches relative page addresses per page name, filled lazily. Access is unsynchronised.
        /// </summary>
        private readonly Dictionary<WebPageName, string> _webPageAddress = new Dictionary<WebPageName, string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="UIMethods"/> class.
        /// </summary>
        /// <param name="svc">The svc.</param>
        public UIMethods(Service svc)
        {
            service = svc;
        }

        /// <summary>
        /// Gets the name of the web server.
        /// </summary>
        /// <returns>The web server name.</returns>
        public string GetWebServerName()
        {
            // A null result is not cached, so the service is asked again on the next call.
            return _webServerAddress ?? (_webServerAddress = (string)ServiceHelper.ExecServiceMethodWithReturnVal(
                delegate
                {
                    return service.ServiceProxy.GetWebServerName();
                }, service));
        }

        /// <summary>
        /// Gets the web site base address with the web server appended.
        /// </summary>
        /// <returns>The web site base address.</returns>
        public string GetWebSiteBaseAddress()
        {
            return _webSiteBaseAddress ?? (_webSiteBaseAddress = "http://" + GetWebServerName() + "/" +
                                          (string)ServiceHelper.ExecServiceMethodWithReturnVal(delegate
                                                                                                   {
                                                                                                       return service.
                                                                                                           ServiceProxy.
                                                                                                           GetWebSiteBaseAddress
                                                                                                           ();
                                                                                                   }, service));
        }

        /// <summary>
        /// Gets the web page address.
        /// </summary>
        /// <param name="pageName">The web page's name from the enumeration <see cref="WebPageName"/>.</param>
        /// <returns>The web page address.</returns>
        public string GetWebPageAddress(WebPageName pageName)
        {
            if (!_webPageAddress.ContainsKey(pageName))
            {
                // The page is sent to the service as the integer value of the enum.
                var relativeAddress = (string)ServiceHelper.ExecServiceMethodWithReturnVal(delegate
                                                                                               {
                                                                                                   return
                                                                                                       service.
                                                                                                           ServiceProxy.
                                                                                                           GetWebPageRelativeAddress
                                                                                                           ((int)
                                                                                                            pageName);
                                                                                               }, service);

                _webPageAddress.Add(pageName, relativeAddress);
            }

            // The relative address is appended to the base address with no separator added.
            return GetWebSiteBaseAddress() + _webPageAddress[pageName];
        }

        /// <summary>
        /// Gets the web settings.
        /// </summary>
        /// <returns>Logical grouped settings for the web application.</returns>
        public SettingCollection GetWebSettings()
        {
            // Null args means no specific agent.
            return GetWebSettings((GetSettingsMethodArgs)null);
        }

        /// <summary>
        /// Gets the web settings for the specfied agent.
        /// </summary>
        /// <param name="agentID">The agent ID of the user for which to get settings.</param>
        /// <returns>Logical grouped settings for the web application.</returns>
        public SettingCollection GetWebSettings(DSID agentID)
        {
            return GetWebSettings(new GetSettingsMethodArgs { AgentID = agentID });
        }

        /// <summary>
        /// Gets the web settings for the specfied agent via the args parameter.
        /// </summary>
        /// <param name="getSettingsMethodArgs">The args to be used when settings the setting of a specific agent.</param>
        /// <returns>Logical grouped settings for the web application.</returns>
        public SettingCollection GetWebSettings(GetSettingsMethodArgs getSettingsMethodArgs)
        {
            return
                SettingCollection.FromList((List<Setting>)
                    ServiceHelper.ExecServiceMethodWithReturnVal(delegate
                                                                                    {
                                                                                        // Web settings come from the RENDARIOViewer scope.
                                                                                        return
                                                                                            service.ServiceProxy.GetSettings(
                                                                                                SettingScope.RENDARIOViewer, null,
                                                                                                getSettingsMethodArgs);
                                                                                    }, service));
        }

        /// <summary>
        /// Gets the metadata display settings.
        /// </summary>
        /// <returns>The metadata display settings.</returns>
        public SettingCollection GetMetadataDisplaySettings()
        {
            return
                SettingCollection.FromList((List<Setting>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate
                                                                                                           {
                                                                                                               return
                                                                                                                   service.
                                                                                                                   ServiceProxy
                                                                                                                   .
                                                                                                                   GetSettings
                                                                                                                   (
                                                                                                                       SettingScope
                                                                                                                           .
                                                                                                                           Metadata,
                                                                                                                       null,
                                                                                                                       null);
                                                                                                           }, service));
        }

        /// <summary>
        /// Gets the Data Services settings.
        /// </summary>
        /// <returns>The Data Services settings.</returns>
        public SettingCollection GetDSServiceSettings()
        {
            return
                SettingCollection.FromList((List<Setting>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate
                {
                    return
                        service.ServiceProxy
                        .
                        GetSettings
                        (
                            SettingScope
                                .
                                DSService,
                            null,
                            null);
                }, service));
        }
    }
}
