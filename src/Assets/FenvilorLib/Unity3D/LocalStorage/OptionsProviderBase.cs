/*
 * Key-value options kept in PlayerPrefs: a stored value comes back in the type of the default
 * given (bool or int), and every Save is written at once. Also counts the application's launches.
 */
using System;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.LocalStorage
{
    public class OptionsProviderBase
    {
        private const string LaunchCountName = "LaunchCount";

        public int LaunchCount
        {
            get { return (int)GetValueOrDefault(LaunchCountName, 0); }
            set { Save(LaunchCountName, value); }
        }

        public object GetValueOrDefault(string key, object defaultValue)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return defaultValue;
            }

            var value = PlayerPrefs.GetInt(key, 0);
            return defaultValue is bool ? (object)(value != 0) : value;
        }

        public void Save(string key, object value)
        {
            PlayerPrefs.SetInt(key, value is bool ? ((bool)value ? 1 : 0) : Convert.ToInt32(value));
            PlayerPrefs.Save();
        }
    }
}
