/*
 * Reads an XML manifest of activities, saves each activity and its versions through the service,
 * and returns the saved versions in manifest order. RegisterManifest loads the file and reads one
 * application scope from the Activities element. It then parses and saves each Activity element,
 * followed by every ActivityVersion beneath it. Each version's node tree is built recursively by
 * addChildNodeToActivityVersion, and each node looks up its own activity version on the service.
 * Root versions are set only after every version has been saved and collected.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml;
using Rendario.DataServices.Types;
using Rendario.DataServices.Client;

namespace Rendario.DataServices
{
    class ActivitiesManifest
    {
        public List<ActivityVersion> RegisterManifest(IService service, SessionHandle sessionHandle)
        {
            return RegisterManifest(service, sessionHandle, null);
        }
        public List<ActivityVersion> RegisterManifest(IService service, SessionHandle sessionHandle, String manifestFilepath)
        {
            List<ActivityVersion> returnValue = new List<ActivityVersion>();
            XmlDocument manifestDoc = new XmlDocument();
            // A null XmlResolver stops Load from fetching external DTDs or entities that the
            // manifest refers to.
            manifestDoc.XmlResolver = null;
            // A null or empty path falls back to the configured manifest path, which is what the
            // two-argument overload relies on.
            manifestFilepath = (!String.IsNullOrEmpty(manifestFilepath)) ? manifestFilepath : DSSettingsConfigSection.Instance.ManifestFilePath;
            manifestDoc.Load(manifestFilepath);

            SoftwareType activityApplicationScope = SoftwareType.Unknown;
            XmlNode activitiesNode = manifestDoc.SelectSingleNode("//Activities");
            // The scope stays Unknown when the Activities element or its ApplicationScope
            // attribute is missing or empty; Enum.Parse ignores case but throws on a name that is
            // not a SoftwareType member.
            if (activitiesNode != null && activitiesNode.Attributes["ApplicationScope"] != null && !string.IsNullOrEmpty(activitiesNode.Attributes["ApplicationScope"].Value))
            {
                activityApplicationScope = (SoftwareType)(Enum.Parse(typeof(SoftwareType), activitiesNode.Attributes["ApplicationScope"].Value, true));
                if (activityApplicationScope == SoftwareType.UnidentifiedDSClient)
                {
                    // this is not legal for an activity. All ActivityVersions derived from this manifest are UnidentifiedDSClient activities.
                    activityApplicationScope = SoftwareType.Unknown;
                }
            }
            XmlNodeList activityNodes = manifestDoc.GetElementsByTagName("Activity");
            foreach (XmlNode activityNode in activityNodes)
            {
                Activity currentActivity = parseActivity(activityNode, activityApplicationScope);
                // The DSID returned by the save is stored on the activity before its versions are
                // built, so each version's ParentActivity already carries it when the version is
                // saved.
                currentActivity.DSID = service.SaveActivity(currentActivity, sessionHandle, null);
                // The ".//" path matches ActivityVersion elements at any depth under the activity,
                // not only its direct children.
                XmlNodeList activityVersionNodes = activityNode.SelectNodes(".//ActivityVersion");
                if (activityVersionNodes != null)
                {
                    foreach (XmlNode activityVersionNode in activityVersionNodes)
                    {
                        ActivityVersion currentActivityVersion = getActivityVersion(service, activityVersionNode, currentActivity);
                        if (currentActivityVersion.RetentionPolicy != null)
                        {
                            // The policy is saved before its version, and the returned ID is
                            // stored on it so that the version saved next refers to it.
                            currentActivityVersion.RetentionPolicy.RetentionPolicyID = service.SaveRetentionPolicy(currentActivityVersion.RetentionPolicy, null); // hopefully this will save the hassle of creating lots of queries for RetentionPolicies with the same set of properties.
                        }
                        currentActivityVersion.DSID = service.SaveActivityVersion(currentActivityVersion, sessionHandle, null);
                        returnValue.Add(currentActivityVersion);
                    }
                }
            }
            // This runs after both loops, so every version in the manifest is already saved and
            // present in returnValue.
            foreach (ActivityVersion currentActivityVersion in returnValue)
            {
                //if we have multiple root nodes, assume that all activity versions are roots if there are named paths defined.
                currentActivityVersion.SetRootActivityVersions();
            }
            return returnValue;
        }

        private static Activity parseActivity(XmlNode activityNode, SoftwareType defaultApplicationScope)
        {
            XmlAttributeCollection attrs = activityNode.Attributes;
            if (attrs == null) return null;

            Activity activity = new Activity();

            // Description and UniqueName are required: when either is absent, GetNamedItem returns
            // null and the Value access throws.
            activity.Description = attrs.GetNamedItem("Description").Value;
            activity.ApplicationScope = defaultApplicationScope;
            activity.DSID = new DSID();


            if (attrs.GetNamedItem("Guid") != null)
            {
                activity.DSID.GuidValue = new Guid(attrs.GetNamedItem("Guid").Value);
            }
            if (attrs["ReportingRole"] != null)
            {
                string reportingRole = attrs.GetNamedItem("ReportingRole").Value;
                // The old role name is mapped before parsing, so ReportingRole="JobOrRecipe"
                // yields ActivityReportingRole.Recipe.
                if (reportingRole == "JobOrRecipe") { reportingRole = "Recipe"; } // backwards compatible.
                activity.ReportingRole = (ActivityReportingRole)(Enum.Parse(typeof(ActivityReportingRole), reportingRole, true));
            }
            activity.UniqueName = attrs.GetNamedItem("UniqueName").Value;
            return activity;
        }
        private ActivityVersion getActivityVersion(IService service, XmlNode activityVersionNode, Activity parentActivity)
        {
            ActivityVersion activityVersion = parseActivityVersion(activityVersionNode, parentActivity);

            if (activityVersionNode.ChildNodes.Count > 0)
            {
                // Only outermost ActivityVersionNode elements are collected here, and
                // addChildNodeToActivityVersion walks their children.
                XmlNodeList activityVersionNodeNodes = activityVersionNode.SelectNodes(".//ActivityVersionNode[not(ancestor::ActivityVersionNode)]");
                foreach (XmlNode activityVersionNodeNode in activityVersionNodeNodes)
                {
                    activityVersion.Nodes.Add(addChildNodeToActivityVersion(service, activityVersionNodeNode));
                }
                // Paths are set only after all top-level nodes and their subtrees have been added.
                activityVersion.SetNodePaths();
            }
            return activityVersion;
        }
        private static ActivityVersion parseActivityVersion(XmlNode activityVersionNode, Activity parentActivity)
        {
            XmlAttributeCollection attrs = activityVersionNode.Attributes;
            if (attrs == null) return null;

            ActivityVersion activityVersion = new ActivityVersion();
            activityVersion.ParentActivity = parentActivity;
            activityVersion.DSID = new DSID();

            if (attrs.GetNamedItem("Guid") != null)
            {
                activityVersion.DSID.GuidValue = new Guid(attrs.GetNamedItem("Guid").Value);
            }
            // Description is required here in the same way as for an activity.
            activityVersion.Description = attrs.GetNamedItem("Description").Value;

            // Only the first RetentionPolicy element under the version is used. For example,
            // InstrumentRetainDays="30" with no CdsRetainDays gives RetentionPolicy(30, null), and
            // an empty InstrumentRetainDays leaves the policy null.
            XmlNode retentionPolicyNode = activityVersionNode.SelectSingleNode(".//RetentionPolicy");
            if (retentionPolicyNode != null && !string.IsNullOrEmpty(retentionPolicyNode.Attributes["InstrumentRetainDays"].Value))
            {
                int? cdsRetainsDays = null;
                if (retentionPolicyNode.Attributes["CdsRetainDays"] != null)
                {
                    cdsRetainsDays = Int32.Parse(retentionPolicyNode.Attributes["CdsRetainDays"].Value);
                }
                activityVersion.RetentionPolicy = 
                    new RetentionPolicy(
                        Int32.Parse(retentionPolicyNode.Attributes["InstrumentRetainDays"].Value), 
                        cdsRetainsDays);
            }
            return activityVersion;
        }

        private ActivityVersionNode addChildNodeToActivityVersion(IService service, XmlNode nodeNode)
        {
            XmlAttributeCollection attributes = nodeNode.Attributes;
            ActivityVersionNode newNode = new ActivityVersionNode();

            // The node's activity version is fetched from the service by its ActivityVersionGuid
            // attribute rather than taken from the manifest; when that attribute is absent, null
            // is passed to the DSID constructor.
            newNode.ActivityVersion = service.GetActivityVersion(new DSID((attributes.GetNamedItem("ActivityVersionGuid") != null) ? attributes.GetNamedItem("ActivityVersionGuid").Value : null), null);

            // Label is required on every node element, including nested ones reached through
            // recursion.
            newNode.NodeLabel = attributes.GetNamedItem("Label").Value;

            if (nodeNode.ChildNodes.Count > 0)
            {
                // Every child element is recursed into, text and comment nodes are skipped, and
                // each element needs a Label attribute.
                foreach (XmlNode childNode in nodeNode.ChildNodes)
                {
                    if (childNode.NodeType != XmlNodeType.Element) continue;
                    newNode.Nodes.Add(addChildNodeToActivityVersion(service, childNode));
                }
            }
            return newNode;
        }
    }
}
