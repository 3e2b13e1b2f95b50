// Stand-in for the version-control client's extension API (Codice.Client.Extension): the base
// class and interfaces the host program loads a plug-in through. Called members only.
namespace Codice.Client.Extension
{
	public abstract class BasePlasticExtension
	{
		protected BaseExtensionConfiguration mBaseConfig;

		public abstract string GetName();

		public virtual PlasticTask LoadTask(int id, string repName)
		{
			return null;
		}

		public virtual PlasticTask[] LoadTask(int[] id, string repName)
		{
			return new PlasticTask[id.Length];
		}

		public virtual void OpenTask(string id, string repName)
		{
		}
	}

	public interface IExtensionContainer
	{
	}

	public interface IGuiExtension
	{
		void SetParentContainer(IExtensionContainer container);
	}

	public interface IOperationExtension
	{
		bool Checkin(PlasticChangeset[] changesets);
	}
}
