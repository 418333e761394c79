/*
 * Provides a lazy singleton base: Instance finds the scene object of type T on first use and runs
 * its Init once through InitIfNeeded, and Awake logs an error for any extra copy.
 */
using UnityEngine;

public class MonoBehaviourWithInit : MonoBehaviour {
    
    private bool _isInitialized = false;

    public void InitIfNeeded() {
        if (_isInitialized == true)
            return;

        Init();
        _isInitialized = true;
    }

    protected virtual void Init() { }
    protected virtual void Awake() { }
}

public class SingletonMonoBehaviour<T> : MonoBehaviourWithInit where T : MonoBehaviourWithInit
{
    private static T _instance;


    public static T Instance
    {
        get {
            // A failed lookup logs an error and returns null, and the next access searches the
            // scene again.
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));
                if (_instance == null)
                    Debug.LogError(typeof(T) + " is nothing");
                else
                    _instance.InitIfNeeded();
            }

            return _instance;
        }
    }

    sealed protected override void Awake()
    {
        // Reading Instance here may perform the first lookup and Init; any object other than the
        // one found is reported as duplicated.
        if(this == Instance)
            return;
        Debug.LogError(typeof(T) + " is duplicated");
    }
}
