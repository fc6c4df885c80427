/*
 * Obtains an Alfresco login ticket when constructed by calling the login web script with a user
 * name and password read from the application settings. The ticket is kept in a field for later
 * requests and is taken as the text of the root element of the XML response body.
 */
using System;
using RestSharp;
using RestSharp.Deserializers;
using System.Xml.Linq;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest.core;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.rest.registry;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using RestSharp.Serializers;
using Newtonsoft.Json.Linq;
using System.Configuration;

namespace pl.com.lanvilia.merp.ui.controller
{
    public class AlfrescoController
    {
        /// <summary>
        /// Empty until login succeeds; each login call replaces it.
        /// </summary>
        private String ticket = "";

        public AlfrescoController()
        {
            login();
        }

        public void login()
        {
            var client = new RestClient(ConfigurationManager.AppSettings["alfresco"]);
            var request = new RestRequest("/alfresco/service/api/login", Method.GET);
            request.AddParameter("u", ConfigurationManager.AppSettings["alfrescoUser"]);
            request.AddParameter("pw", ConfigurationManager.AppSettings["alfrescoPassword"]);

            IRestResponse<JObject> response = client.Execute<JObject>(request);
            var content = response.Content;

            // Parse throws if the body is not well-formed XML, for example an empty body from a
            // failed request, and the ticket then stays unchanged.
            XDocument doc = XDocument.Parse(content);

            ticket = doc.Root.Value;
        }

        public void uploadFile()
        {
            var client = ConfigurationManager.AppSettings["alfresco"] + "alfresco/service/api/upload?alf_ticket=" + ticket;
        }

    }
}
