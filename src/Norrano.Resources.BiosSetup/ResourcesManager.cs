/*
 * Builds WPF pack URIs for a themed accent-colour dictionary and a themed icon dictionary inside
 * this assembly, and swaps them into the merged resource dictionaries of an application or a
 * ContentControl. The application path runs the accent swap and then the icon swap, and each one
 * replaces a matching merged dictionary in place only when such a dictionary already exists. The
 * control path removes a matching icon dictionary if it finds one and always appends the new one.
 * The ResourceTheme attached property drives the control path from XAML whenever its value
 * changes. Every search for an existing dictionary is a substring test on its Source URI, done by
 * one shared helper.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace Norrano.Resources.BiosSetup
{
    public static class ResourcesManager
    {
        /// <summary>
        /// 取得主題顏色資源檔
        /// </summary>
        public static ResourceDictionary GetThemeResourceDictionary(string theme)
        {
            string resourceName = null;
            ResourceDictionary dictionary = null;

            if (theme != null)
            {
                // For theme "Blue" this gives .../Styles/Accents/Blue.xaml. A null theme returns
                // null, which callers use as the signal to do nothing.
                resourceName = string.Format("pack://application:,,,/Norrano.Resources.BiosSetup;component/Styles/Accents/{0}.xaml", theme);
                dictionary = new ResourceDictionary();
                dictionary.Source = new Uri(resourceName, UriKind.RelativeOrAbsolute);
            }
            return dictionary;
        }

        /// <summary>
        /// 取得圖標資源
        /// </summary>
        public static ResourceDictionary GetIconResourceDictionary(string theme)
        {
            string resourceName = null;
            ResourceDictionary dictionary = null;

            if (theme != null)
            {
                // For theme "Blue" this gives .../Styles/BlueIcons.xaml.
                resourceName = string.Format("pack://application:,,,/Norrano.Resources.BiosSetup;component/Styles/{0}Icons.xaml", theme);
                dictionary = new ResourceDictionary();
                dictionary.Source = new Uri(resourceName, UriKind.RelativeOrAbsolute);
            }
            return dictionary;
        }

        /// <summary>
        /// 取得全部主題資源名稱
        /// </summary>
        public static string[] GetThemes()
        {
            // A new array is built on each call, so a caller that changes it does not affect later
            // calls.
            string[] theme = new string[]{ "Blue", "Green", "Orange", "Red" };

            return theme;
        }

        /// <summary>
        /// for App.xaml資源切換 (含 顏色 與 icons)
        /// </summary>
        public static void ApplyResource(this Application app, string theme)
        {
            // Accent colours are swapped before icons. Each swap is independent and does nothing
            // when no matching dictionary is merged.
            ApplyThemeResource(app, theme);
            ApplyIconResource(app, theme);
        }

        /// <summary>
        /// for control指定資源切換 (for 動態切換主題)
        /// </summary>
        public static void ApplyResource(this ContentControl control, string theme)
        {
            ResourceDictionary newDictionary = null;
            int iItsNumber = 0;
            int iContains = 0;
            bool bMyResource = false;
            string sMyIconXamlKeyword = string.Empty;

            newDictionary = GetIconResourceDictionary(theme);
            if (newDictionary == null)
            {
                return;
            }

            sMyIconXamlKeyword = "Icons.xaml";

            // iItsNumber counts every dictionary passed over, so when the loop breaks on a match
            // it equals that match's index.
            foreach (ResourceDictionary currentDic in control.Resources.MergedDictionaries)
            {
                if (currentDic.Source == null || string.IsNullOrEmpty(currentDic.Source.OriginalString))
                {
                    iItsNumber++;
                    continue;
                }

                iContains = currentDic.Source.OriginalString.IndexOf("pack://application:,,,/Norrano.Resources.BiosSetup;component");
                if (iContains == -1)
                {
                    iItsNumber++;
                    continue;
                }

                // Only themed icon files such as Styles/BlueIcons.xaml match here, because the
                // skip keyword rules out the plain Styles/Icons.xaml.
                if (!CheckKeywordExist4MergedDictionaries(currentDic.Source.ToString(), sMyIconXamlKeyword, "Styles/Icons.xaml"))
                {
                    iItsNumber++;
                    continue;
                }

                bMyResource = true;
                break;
            }

            if (bMyResource)
            {
                // There is no check for the same theme already being applied, so the icon
                // dictionary is replaced even when the theme has not changed.
                control.Resources.MergedDictionaries.RemoveAt(iItsNumber);
            }

            // The new dictionary is appended last, so its keys win over earlier merged
            // dictionaries during WPF lookup. It is added even when no earlier icon dictionary was
            // found.
            control.Resources.MergedDictionaries.Add(newDictionary);
        }

        #region --- ContentControl function ---

        /// <summary>
        /// The default is an empty string, and OnResourceThemeChanged runs on every change of the
        /// value.
        /// </summary>
        public static readonly DependencyProperty ResourceThemeProperty = DependencyProperty.RegisterAttached(
            "ResourceTheme",
             typeof(string),
             typeof(ResourcesManager),
             new FrameworkPropertyMetadata(string.Empty, OnResourceThemeChanged));

        /// <summary>
        /// 取得資源主題
        /// </summary>
        public static string GetResourceTheme(DependencyObject d)
        {
            return (string)d.GetValue(ResourceThemeProperty);
        }

        /// <summary>
        /// 設定資源主題
        /// </summary>
        public static void SetResourceTheme(DependencyObject d, string value)
        {
            d.SetValue(ResourceThemeProperty, value);
        }

        /// <summary>
        /// 監測ResourceTheme屬性發生改變時的方法
        /// </summary>
        private static void OnResourceThemeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            string newTheme = e.NewValue as string;
            // An empty string is ignored. A null value gets past this check, but ApplyResource
            // then returns early because GetIconResourceDictionary gives null. Only ContentControl
            // targets are themed.
            if (newTheme == string.Empty)
            {
                return;
            }
            ContentControl control = d as ContentControl;
            if (control != null)
            {
                ApplyResource(control, newTheme);
            }
        }
        #endregion

        #region --- internal function ---

        /// <summary>
        /// for App.xaml Icon資源切換 (多主題Icon顏色)
        /// </summary>
        private static void ApplyIconResource(this Application app, string theme)
        {
            int myItemNumber = 0;
            string mergedResourcePath = string.Empty;
            string myKeyword;
            ResourceDictionary newDictionary = null;

            newDictionary = GetIconResourceDictionary(theme);
            if (newDictionary == null)
            {
                return;
            }

            mergedResourcePath = "Icons.xaml";

            foreach (ResourceDictionary currentDic in app.Resources.MergedDictionaries)
            {
                #region -- 找出 Icons.xaml並了解位置 --
                if (currentDic.Source == null)
                {
                    myItemNumber++;
                    continue;
                }

                // Unlike the control path, this does not require the assembly's pack prefix. Any
                // Source containing Icons.xaml after index 0, and not containing
                // Styles/Icons.xaml, qualifies.
                if (!CheckKeywordExist4MergedDictionaries(currentDic.Source.ToString(), mergedResourcePath, "Styles/Icons.xaml"))
                {
                    myItemNumber++;
                    continue;
                }
                #endregion

                #region -- 判斷是否已是主題顏色，如果已是則中斷更換 --
                myKeyword = string.Format("{0}Icons.xaml", theme);
                // If the current file already contains, for example, "RedIcons.xaml" for theme
                // Red, the collection is left unchanged.
                if (CheckKeywordExist4MergedDictionaries(currentDic.Source.ToString(), myKeyword, string.Empty))
                {
                    break;
                }
                #endregion

                #region -- 擇一更換綁定資源檔案 --
                // Add appends at the end, so the old dictionary keeps index myItemNumber and
                // RemoveAt removes exactly it. The break right after stops the foreach before it
                // moves on over the changed collection. If no icon dictionary is merged, nothing
                // is added.
                app.Resources.MergedDictionaries.Add(newDictionary);
                app.Resources.MergedDictionaries.RemoveAt(myItemNumber);
                #endregion

                break;
            }
        }

        /// <summary>
        /// for App.xaml資源切換 (多主題顏色)
        /// </summary>
        private static void ApplyThemeResource(this Application app, string theme)
        {
            int myItemNumber = 0;
            string mergedResourcePath = string.Empty;
            ResourceDictionary newDictionary = null;

            newDictionary = GetThemeResourceDictionary(theme);
            if (newDictionary == null)
            {
                return;
            }

            mergedResourcePath = "Norrano.Resources.BiosSetup;component/Styles/Accents";

            foreach (ResourceDictionary currentDic in app.Resources.MergedDictionaries)
            {
                #region -- 找出 主題顏色資源並了解位置 --
                if (currentDic.Source == null)
                {
                    myItemNumber++;
                    continue;
                }

                if (!CheckKeywordExist4MergedDictionaries(currentDic.Source.ToString(), mergedResourcePath, string.Empty))
                {
                    myItemNumber++;
                    continue;
                }
                #endregion

                #region -- 判斷是否已是主題顏色，如果已是則中斷更換 --
                // The theme name is searched for anywhere in the URI, so any occurrence after
                // index 0 counts as the theme already being applied.
                if (CheckKeywordExist4MergedDictionaries(currentDic.Source.ToString(), theme, string.Empty))
                {
                    break;
                }
                #endregion

                #region -- 擇一更換綁定資源檔案 --
                app.Resources.MergedDictionaries.Add(newDictionary);
                app.Resources.MergedDictionaries.RemoveAt(myItemNumber);
                #endregion

                break;
            }
        }

        /// <summary>
        /// Returns true only when compareKeyword occurs in sourceText at an index above 0 and, if
        /// skipKeyword is not blank, skipKeyword does not occur anywhere. Example:
        /// ".../Styles/BlueIcons.xaml" with "Icons.xaml" and skip "Styles/Icons.xaml" gives true,
        /// while ".../Styles/Icons.xaml" gives false. Null or whitespace source or keyword gives
        /// false.
        /// </summary>
        private static bool CheckKeywordExist4MergedDictionaries(string sourceText, string compareKeyword, string skipKeyword)
        {
            bool bResult = false;
            int iNeedNumber = 0;

            if (string.IsNullOrEmpty(sourceText) || string.IsNullOrWhiteSpace(sourceText))
            {
                return bResult;
            }

            if (string.IsNullOrEmpty(compareKeyword) || string.IsNullOrWhiteSpace(compareKeyword))
            {
                return bResult;
            }

            iNeedNumber = sourceText.IndexOf(compareKeyword);
            if (iNeedNumber == -1)
            {
                return bResult;
            }

            // A match at index 0 is treated the same as no match.
            if (iNeedNumber == 0)
            {
                return bResult;
            }

            bResult = true;
            if (string.IsNullOrEmpty(skipKeyword) || string.IsNullOrWhiteSpace(skipKeyword))
            {
                return bResult;
            }

            bResult = false;
            iNeedNumber = sourceText.IndexOf(skipKeyword);
            if (iNeedNumber != -1)
            {
                return bResult;
            }

            bResult = true;
            return bResult;
        }

        #endregion
    }
}
