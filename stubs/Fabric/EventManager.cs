// Stand-in for the Fabric audio middleware and sound device (not rebuilt): it plays nothing, but keeps
// the playing events and the parameters set, where a test can read them, and logs each post.
using UnityEngine;
using System.Collections.Generic;

namespace Fabric
{
    public class EventManager
    {
        static EventManager instance;
        public static EventManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new EventManager();
                return instance;
            }
        }

        /// <summary>
        /// Names of the events playing, once per PlaySound.
        /// </summary>
        public List<string> playing = new List<string>();
        public Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool PostEvent(string eventName, EventAction action, object parameter, GameObject parent)
        {
            Debug.Log("Fabric " + action + " " + eventName);
            if (action == EventAction.PlaySound)
                playing.Add(eventName);
            else
                playing.RemoveAll(e => e == eventName);
            return true;
        }

        public bool SetParameter(string eventName, string parameterName, float value, GameObject parent)
        {
            parameters[eventName + "/" + parameterName] = value;
            return true;
        }
    }
}
