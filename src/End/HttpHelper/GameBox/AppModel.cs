/*
 * Holds the identifiers and keys of one app session as plain string properties with no checks:
 * Alias, OpenId, OpenKey, AppId, AppState, PF and PfKey.
 */
using System;

namespace End.HttpHelper.GameBox
{
    public class AppModel
    {
        private String alias;
        private String openId;
        private String openKey;
        private String appId;
        private String appState;
        private String pf;
        private String pfKey;
        public String Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        public String OpenId
        {
            get { return openId; }
            set { openId = value; }
        }

        public String OpenKey
        {
            get { return openKey; }
            set { openKey = value; }
        }

        public String AppId
        {
            get { return appId; }
            set { appId = value; }
        }

        public String AppState
        {
            get { return appState; }
            set { appState = value; }
        }

        public String PF
        {
            get { return pf; }
            set { pf = value; }
        }

        public String PfKey
        {
            get { return pfKey; }
            set { pfKey = value; }
        }
    }
}
