// Stands in for the publisher's sign-in (UUser): the user id is made on the first run and kept in the save.
using System;
using UnityEngine;

namespace USDKUtils
{
    public static class UUser
    {
        const string KEY_UID = "UUser.UID";

        public static string UID
        {
            get
            {
                string uid = PlayerPrefs.GetString(KEY_UID, "");
                if (uid == "")
                {
                    uid = Guid.NewGuid().ToString("N");
                    PlayerPrefs.SetString(KEY_UID, uid);
                }
                return uid;
            }
        }
    }
}
