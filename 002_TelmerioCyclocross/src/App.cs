/*
 * Holds application-wide static state that the pages share. The free-edition flag is fetched from
 * the platform once. The database wrapper is created on first access and can be dropped so that a
 * later access reopens it. The loaded model is assigned by MainPage and read by the other view
 * models.
 */
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public class App
    {
        private static bool _isFreeGet;
        private static bool isFree = false;
        public static bool IsFree
        {
            get
            {
                // A separate flag is needed because false is a valid answer, so the cached bool
                // alone cannot show whether the provider was already asked.
                if (!_isFreeGet)
                {
                    isFree = DependencyService.Get<IVersionProvider>().IsFree;
                    _isFreeGet = true;
                }
                return isFree;
            }
        }
        public static string SqliteFilename = "com.telmerio.cyclocross.sqlite";

        public static Page GetMainPage()
        {
            return new NavigationPage(new MainPage());
        }

        private static CyclocrossDB database;
        public static CyclocrossDB Database
        {
            get
            {
                if (database == null)
                {
                    database = new CyclocrossDB();
                }
                return database;
            }
        }
        /// <summary>
        /// Call this only after Database has been read at least once, because it dereferences the
        /// field directly; the next Database access then builds a fresh CyclocrossDB.
        /// </summary>
        public static void ResetDatabase()
        {
            database.ReleaseConnection();
            database = null;
        }

        private static CycloModel model = null;
        public static CycloModel Model
        {
            get
            {
                return model;
            }
            set
            {
                model = value;
            }
        }
    }
}
