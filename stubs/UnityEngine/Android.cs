// Stand-in for the game engine (UnityEngine): the bridge to the phone's Java side. There is no
// Java side: a call does nothing and gives the default answer, and an object asked for is another
// stand-in object of the same kind. So a sign-in or purchase asked of it never comes back, and
// nothing is paid.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) { }

        /// <summary>A static field of the Java class: an object field gives a stand-in object, any other its default.</summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(FieldType))) return (FieldType)Activator.CreateInstance(typeof(FieldType), true);
            return default(FieldType);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
