/*
 * Holds a member's stated interests as ten free-text string properties with no logic, each
 * starting null. Smoking, Drinking and Faith repeat the same-named string fields of
 * UserDetailInfo, but nothing here links the two classes, so a caller keeping both must copy
 * values between them.
 */
namespace sydania.Model
{
    public class UserInterestInfo
    {
        private string _Food;
        private string _Sport;
        private string _Book;
        private string _Movie;
        private string _Music;
        private string _Play;
        private string _Tour;
        private string _Smoking;
        private string _Drinking;
        private string _Faith;
        public string Food { get { return _Food; } set { _Food = value; } }
        public string Sport { get { return _Sport; } set { _Sport = value; } }
        public string Book { get { return _Book; } set { _Book = value; } }
        public string Movie { get { return _Movie; } set { _Movie = value; } }
        public string Music { get { return _Music; } set { _Music = value; } }
        public string Play { get { return _Play; } set { _Play = value; } }
        public string Tour { get { return _Tour; } set { _Tour = value; } }
        public string Smoking { get { return _Smoking; } set { _Smoking = value; } }
        public string Drinking { get { return _Drinking; } set { _Drinking = value; } }
        public string Faith { get { return _Faith; } set { _Faith = value; } }
    }
}
