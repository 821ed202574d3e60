// Stand-in for the Helpshift customer-support SDK (its C# entry, HelpshiftSdk; the SDK's interfaces
// are in 001_Msg/src/Helpshift). The support service is not rebuilt: the SDK keeps the app's domain
// and id and the logged-in user, and showing the FAQs only logs, as no support service is reached.
using System.Collections.Generic;
using UnityEngine;

namespace Helpshift
{
    public class HelpshiftSdk
    {
        static HelpshiftSdk instance;
        string domainName;
        string appId;
        string userIdentifier;

        public static HelpshiftSdk getInstance()
        {
            if (instance == null) instance = new HelpshiftSdk();
            return instance;
        }

        public void install(string apiKey, string domainName, string appId)
        {
            this.domainName = domainName;
            this.appId = appId;
        }

        public void login(string identifier, string name, string email)
        {
            userIdentifier = identifier;
        }

        public void showFAQs(Dictionary<string, object> configMap)
        {
            Debug.Log("Helpshift: FAQs of " + domainName + " (app " + appId + ") for user " + userIdentifier + ", no support service here");
        }
    }
}
