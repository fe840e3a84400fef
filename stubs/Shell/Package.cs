// Stand-in for Visual Studio's managed package framework (Microsoft.VisualStudio.Shell), which
// needs WPF to site a package and so cannot run under Mono. It holds only what the package uses.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.VisualStudio.Shell
{
    public abstract class Package
    {
        private readonly Dictionary<Type, DialogPage> _pages = new Dictionary<Type, DialogPage>();
        private IServiceProvider _site;

        /// <summary>
        /// Visual Studio sites a package when it loads it, and siting initializes it.
        /// </summary>
        public void SetSite(IServiceProvider site)
        {
            _site = site;
            Initialize();
        }

        protected virtual void Initialize()
        {
        }

        protected object GetService(Type serviceType)
        {
            return _site.GetService(serviceType);
        }

        /// <summary>
        /// One page a type, shared by the package and Tools > Options.
        /// </summary>
        public DialogPage GetDialogPage(Type dialogPageType)
        {
            if (!_pages.TryGetValue(dialogPageType, out var page))
                _pages[dialogPageType] = page = (DialogPage)Activator.CreateInstance(dialogPageType);
            return page;
        }

        /// <summary>
        /// Nothing in this stub calls OnLoadOptions; the real Package calls it while reading
        /// solution user options for keys added with AddOptionKey.
        /// </summary>
        protected virtual void OnLoadOptions(string key, Stream stream)
        {
        }
    }

    /// <summary>
    /// This DialogPage is empty, while the real one is a component that loads and saves its public
    /// properties through the settings store.
    /// </summary>
    public class DialogPage
    {
    }

    public sealed class PackageRegistrationAttribute : Attribute
    {
        public bool UseManagedResourcesOnly { get; set; }
    }

    public sealed class InstalledProductRegistrationAttribute : Attribute
    {
        public InstalledProductRegistrationAttribute(string productName, string productDetails, string productId)
        {
            ProductName = productName;
            ProductDetails = productDetails;
            ProductId = productId;
        }

        public string ProductName { get; }
        public string ProductDetails { get; }
        public string ProductId { get; }
        public int IconResourceID { get; set; }
    }

    public sealed class ProvideAutoLoadAttribute : Attribute
    {
        public ProvideAutoLoadAttribute(string cmdUiContextGuid)
        {
            LoadGuid = cmdUiContextGuid;
        }

        public string LoadGuid { get; }
    }

    public sealed class ProvideOptionPageAttribute : Attribute
    {
        public ProvideOptionPageAttribute(Type pageType, string categoryName, string pageName, short categoryResourceID, short pageNameResourceID, bool supportsAutomation)
        {
            PageType = pageType;
            CategoryName = categoryName;
            PageName = pageName;
            CategoryResourceID = categoryResourceID;
            PageNameResourceID = pageNameResourceID;
            SupportsAutomation = supportsAutomation;
        }

        public Type PageType { get; }
        public string CategoryName { get; }
        public string PageName { get; }
        public short CategoryResourceID { get; }
        public short PageNameResourceID { get; }
        public bool SupportsAutomation { get; }
    }
}
