///////////////////////////////////////////////////////////////////////
// Singleton base class. Extend from this to make a singleton.
//
// A singleton class allows only one instance in existence at any one time. When attempting to
// create a second instance of the same class, the second instance destroys itself.

using UnityEngine;
using System.Collections.Generic;

public class UtilsPrefabSingleton : MonoBehaviour {
    /// <summary>
    /// Keyed by singletonName; static, so entries outlive scene loads until OnDestroy removes them.
    /// </summary>
    public static Dictionary<string,UtilsPrefabSingleton> instances = new Dictionary<string,UtilsPrefabSingleton>();

	////////////////////////////////////
	// singleton object variables
    [HideInInspector][SerializeField] string singletonName = string.Empty;
    [ExposeProperty]
    public string SingletonName {
        get { return singletonName;}
        set
        {
            if (value != singletonName)
            {
                // Drop the old key only if it points here, so renaming never unregisters another
                // instance.
                if (instances.ContainsKey(singletonName) && (instances[singletonName] == this))
                    instances.Remove(singletonName);
                singletonName = value;
                // Add throws if another instance already holds the new name.
                instances.Add(singletonName, this);
                name = singletonName;
            }
        }
    }

    public static UtilsPrefabSingleton GetInstance(string name)
    {
        if (instances.ContainsKey(name))
            return instances[name];
        return null;
    }

    void OnEnable()
    {
    }
	
	/// Awake is called just before a scene starts
	void Awake()
	{
		// do this scene object not already exist
		if(instances.ContainsKey(singletonName)) 
		{		
			// destroy self		
			DestroyImmediate(gameObject);
		}
		else
		{			
			// set static instance object
            instances.Add(singletonName, this);
		}
	}

    // I don't think this is strictly necessary. Things might work slighty better 
    // if you destroy a singleton before a new one tries to register with the class unless
    // a scene is unloaded this never happens.
    void OnDestroy()
    {
        // A duplicate destroyed in Awake shares the name, so check before removing the original's
        // entry.
        if (instances[singletonName] == this)
        {
            instances.Remove(singletonName);
        }
    }


}
