/*
 * Keeps the application's chosen language in a lazily created singleton and serves localized
 * strings from the ResourceManager given to Initialize. The constructor records the thread's UI
 * culture, then switches that thread to en-US. SetLanguage maps a language name to one of four
 * fixed cultures and applies it to the calling thread. GetString reapplies the stored culture to
 * whichever thread calls it before looking the text up.
 */
using System;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Threading;

namespace TordaVik.Managers
{
    public class clLanguageManager
    {
        public static clLanguageManager GetInstance()
        {
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clLanguageManager();
            }
            return mUniqueInstance;
        }

        private ResourceManager m_ResourceManager;

        private static CultureInfo mEnglishCulture;
        private static CultureInfo mFrenchCulture;
        private static CultureInfo mPortugueseCulture;
        private static CultureInfo mSpainCulture;

        private static clLanguageManager mUniqueInstance;

        private CultureInfo _previouslyDefinedCultureInfo;
        /// <summary>
        /// Static so that GetString can restore the chosen culture onto any thread that calls it.
        /// </summary>
        private static CultureInfo _currentCultureInfo;

        private clLanguageManager()
        {
            // Captured before the thread is switched to en-US below, so
            // GetPreviouslyDefinedCulture returns the culture the thread had before this manager
            // was created.
            _previouslyDefinedCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;

            mEnglishCulture=CultureInfo.CreateSpecificCulture("en-US");
            mFrenchCulture = new CultureInfo("fr-FR");
            mPortugueseCulture = new CultureInfo("pt-PT");
            mSpainCulture = new CultureInfo("es-ES");

            System.Threading.Thread.CurrentThread.CurrentUICulture = mEnglishCulture;
            _currentCultureInfo = mEnglishCulture;
        }

        public void Initialize(ResourceManager pResourceManager)
        {
            m_ResourceManager = pResourceManager;
        }

        public void SetLanguage(string pLanguage)
        {
            CultureInfo cultureToUse = mEnglishCulture;

            // These are case-sensitive substring tests, checked in order. "French" or "Français"
            // give fr-FR, "Portuguese" gives pt-PT and "Spanish" gives es-ES. Any other text,
            // including "english", falls back to en-US, and pLanguage must not be null.
            if (pLanguage.IndexOf("Fra") >=0 || pLanguage.IndexOf("Fre") >=0)
            {
                cultureToUse = mFrenchCulture;
            }
            else if (pLanguage.IndexOf("Por") >= 0)
            {
                cultureToUse = mPortugueseCulture;
            }
            else if ( pLanguage.IndexOf("Spa") >=0)
            {
                cultureToUse = mSpainCulture;
            }

            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureToUse;
            // Only the calling thread changes here; other threads take up the choice when they
            // next call GetString.
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureToUse;
            _currentCultureInfo = cultureToUse;
        }

        public string GetString(string pResourceID)
        {
            string sResult = string.Empty;
            try
            {
                // Because the newly created app domains on Version PlugIn seem to loose the Current UI Culture of the Current Dll bundle
                if (System.Threading.Thread.CurrentThread.CurrentUICulture != _currentCultureInfo)                
                    System.Threading.Thread.CurrentThread.CurrentUICulture = _currentCultureInfo;

                if (m_ResourceManager != null)
                {
                    // An empty string is returned if Initialize was never called or the lookup
                    // throws; ResourceManager.GetString itself returns null for an unknown ID.
                    sResult = m_ResourceManager.GetString(pResourceID);
                }
            }
            catch (Exception ) { }
            return sResult;
        }

        public CultureInfo GetCurrentCulture()
        {
            // This reads the thread's own UI culture, which can differ from the one SetLanguage
            // stored until GetString realigns this thread.
            return Thread.CurrentThread.CurrentUICulture;
        }

        public CultureInfo GetPreviouslyDefinedCulture()
        {
            return _previouslyDefinedCultureInfo;
        }
    }
}
