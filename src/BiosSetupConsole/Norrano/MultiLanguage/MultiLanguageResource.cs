using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Xml;

namespace Norrano.MultiLanguage
{
    /// <summary>
    /// Loads a language file into the XmlDataProvider that an element finds under a key, so the
    /// texts bound to it change language.
    /// </summary>
    public class MultiLanguageResource
    {
        private readonly FrameworkElement m_element;

        private readonly string m_providerKey;

        private readonly string m_fileName;

        public MultiLanguageResource(FrameworkElement element, string providerKey, string fileName)
        {
            this.m_element = element;

            this.m_providerKey = providerKey;

            this.m_fileName = fileName;
        }

        /// <summary>
        /// Loads Languages/&lt;code&gt;/&lt;file&gt;; when that file is missing and bUseDefault is
        /// true, the eng file instead. Without a provider or a file nothing changes.
        /// </summary>
        public void LoadResource(string languageCode, bool bUseDefault)
        {
            XmlDataProvider provider = this.FindProvider();

            if (provider == null)
            {
                return;
            }

            string filePath = Path.Combine(MultiLanguagePath.GetLanguageFolder(languageCode), this.m_fileName);

            if (!File.Exists(filePath) && bUseDefault)
            {
                filePath = Path.Combine(MultiLanguagePath.GetLanguageFolder(MultiLanguagePath.DefaultLanguageCode), this.m_fileName);
            }

            if (!File.Exists(filePath))
            {
                return;
            }

            XmlDocument document = new XmlDocument();

            document.Load(filePath);

            provider.Document = document;
        }

        /// <summary>
        /// The text of the node in the section that messageType names, empty when there is none.
        /// </summary>
        public void GetString(MessageType messageType, string nodeName, out string pText)
        {
            pText = string.Empty;

            XmlDataProvider provider = this.FindProvider();

            if (provider == null || provider.Document == null || provider.Document.DocumentElement == null)
            {
                return;
            }

            XmlNode node = provider.Document.DocumentElement.SelectSingleNode(messageType.ToString() + "/" + nodeName);

            if (node != null)
            {
                pText = node.InnerText;
            }
        }

        private XmlDataProvider FindProvider()
        {
            return this.m_element.TryFindResource(this.m_providerKey) as XmlDataProvider;
        }
    }
}
