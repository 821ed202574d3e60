/*
 * Creates one shared instance of the type argument on the first read of Instance. It checks for
 * null again after taking the static lock, so a thread that waited does not build a second one.
 */
using System;

public class SingletonGeneric<CLASS_NAME> where CLASS_NAME : new()
{
	protected SingletonGeneric() { }
	private static CLASS_NAME instance__ = default(CLASS_NAME);
	private static object syncRoot__ = new System.Object();

	public static CLASS_NAME Instance
	{
		get
		{
			if (null == instance__)
			{
				lock (syncRoot__)
				{
					if (null == instance__)
                    {
                        #pragma warning disable 472
                        instance__ = (default(CLASS_NAME) == null) ? new CLASS_NAME() : default(CLASS_NAME);
                        #pragma warning restore 472
                    } 
				}
			}
			
			return instance__;
		}
	}
}
