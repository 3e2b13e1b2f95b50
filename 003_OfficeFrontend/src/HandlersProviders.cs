/*
 * Declares the callback signatures for operation and checkout events and for revision diff or open
 * requests. It also declares the two interfaces an Office host implements to show differences and
 * to open fetched revision files.
 */
namespace OfficeFrontend
{
    public delegate void AfterOperationEventHandler(object sender, AfterOperationEventArgs e);
    public delegate void CheckoutEventHandler(object sender, CheckoutEventArgs e);

    public delegate void DiffWithCurrentHandler(string revisionSpec);
    public delegate void DiffRevisionsHandler(string revisionSpec1, string revisionSpec2);

    public delegate void OpenRevisionHandler(string revisionSpec);

    public interface IDifferencesProvider
    {
        void DiffWithCurrent(string path);
        void DiffRevisions(string path1, string path2);
    }

    public interface IOpenRevisionsProvider
    {
        void Open(string path);
    }
}
