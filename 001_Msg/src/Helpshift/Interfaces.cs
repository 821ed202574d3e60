/*
 * Declares a load-finished listener and an interface that dispatches API calls by name.
 */
namespace Helpshift
{
	public interface IDexLoaderListener
	{
		void onDexLoaded();
	}

	public interface IWorkerMethodDispacther
	{
		void resolveAndCallApi(string methodIdentifier, string api, object[] args);
	}
}
