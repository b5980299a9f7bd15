/*
 * Carries one battery-life record as plain text: a name, a battery size and a common device, then
 * fifteen usage activities, each paired with a matching property whose name adds Time. Every
 * member is a string property over its own private field, with no parsing, validation or change
 * notification. Whatever text a caller assigns is returned unchanged, and every property starts as
 * null until set.
 */
namespace CommonData
{
    /// <summary>
    /// Nothing here links an activity property to its Time partner or checks that both are set, so
    /// a record may hold one without the other.
    /// </summary>
    public class BatteryLife
    {
        /// <summary>
        /// Like every field in this class it has no initializer, so a newly built object reports
        /// null rather than an empty string.
        /// </summary>
        private string _strName;
        public string strName
        {
            get { return this._strName; }
            // The setter stores the reference as given; assigning null simply clears the value,
            // with no check.
            set { this._strName = value; }
        }
        /// <summary>
        /// The battery size is kept as text, so any number format the caller uses passes through
        /// untouched, and arithmetic needs the caller to parse it first.
        /// </summary>
        private string _strBatterySize;
        public string strBatterySize
        {
            get { return this._strBatterySize; }
            set { this._strBatterySize = value; }
        }
        /// <summary>
        /// Stored alongside the name and size, and like them it has no Time counterpart, unlike the
        /// activity properties that follow.
        /// </summary>
        private string _strCommonDevice;
        public string strCommonDevice
        {
            get { return this._strCommonDevice; }
            set { this._strCommonDevice = value; }
        }
        /// <summary>
        /// First of the fifteen activity properties, which run to strLEDTorch; each one has a Time
        /// partner, in the same order, in the second group.
        /// </summary>
        private string _strInternetonwifi;
        public string strInternetonwifi
        {
            get { return this._strInternetonwifi; }
            set { this._strInternetonwifi = value; }
        }
        private string _strInterneton3G;
        public string strInterneton3G
        {
            get { return this._strInterneton3G; }
            set { this._strInterneton3G = value; }
        }
        private string _strTalktimeon3G;
        public string strTalktimeon3G
        {
            get { return this._strTalktimeon3G; }
            set { this._strTalktimeon3G = value; }
        }
        private string _strVideoPlayback;
        public string strVideoPlayback
        {
            get { return this._strVideoPlayback; }
            set { this._strVideoPlayback = value; }
        }
        private string _strYoutube;
        public string strYoutube
        {
            get { return this._strYoutube; }
            set { this._strYoutube = value; }
        }
        private string _strAudioPlayback;
        public string strAudioPlayback
        {
            get { return this._strAudioPlayback; }
            set { this._strAudioPlayback = value; }
        }
        private string _strAudioviaBluetooth;
        public string strAudioviaBluetooth
        {
            get { return this._strAudioviaBluetooth; }
            set { this._strAudioviaBluetooth = value; }
        }
        /// <summary>
        /// An identifier such as str2DGame is legal only because the str prefix keeps it from
        /// starting with a digit.
        /// </summary>
        private string _str2DGame;
        public string str2DGame
        {
            get { return this._str2DGame; }
            set { this._str2DGame = value; }
        }
        private string _str3DGame;
        public string str3DGame
        {
            get { return this._str3DGame; }
            set { this._str3DGame = value; }
        }
        private string _strVideoRecording;
        public string strVideoRecording
        {
            get { return this._strVideoRecording; }
            set { this._strVideoRecording = value; }
        }
        private string _strPhotoTaking;
        public string strPhotoTaking
        {
            get { return this._strPhotoTaking; }
            set { this._strPhotoTaking = value; }
        }
        private string _strGPSNavigation;
        public string strGPSNavigation
        {
            get { return this._strGPSNavigation; }
            set { this._strGPSNavigation = value; }
        }
        private string _strReading;
        public string strReading
        {
            get { return this._strReading; }
            set { this._strReading = value; }
        }
        private string _strStanding;
        public string strStanding
        {
            get { return this._strStanding; }
            set { this._strStanding = value; }
        }
        private string _strLEDTorch;
        public string strLEDTorch
        {
            get { return this._strLEDTorch; }
            set { this._strLEDTorch = value; }
        }


        /// <summary>
        /// Second group: fifteen Time properties that mirror the activity list above one for one,
        /// from wifi internet down to the LED torch. Each value is independent of its partner, so
        /// setting strInternetonwifi leaves strInternetonwifiTime null.
        /// </summary>
        private string _strInternetonwifiTime;
        public string strInternetonwifiTime
        {
            get { return this._strInternetonwifiTime; }
            set { this._strInternetonwifiTime = value; }
        }
        private string _strInterneton3GTime;
        public string strInterneton3GTime
        {
            get { return this._strInterneton3GTime; }
            set { this._strInterneton3GTime = value; }
        }
        private string _strTalktimeon3GTime;
        public string strTalktimeon3GTime
        {
            get { return this._strTalktimeon3GTime; }
            set { this._strTalktimeon3GTime = value; }
        }
        private string _strVideoPlaybackTime;
        public string strVideoPlaybackTime
        {
            get { return this._strVideoPlaybackTime; }
            set { this._strVideoPlaybackTime = value; }
        }
        private string _strYoutubeTime;
        public string strYoutubeTime
        {
            get { return this._strYoutubeTime; }
            set { this._strYoutubeTime = value; }
        }
        private string _strAudioPlaybackTime;
        public string strAudioPlaybackTime
        {
            get { return this._strAudioPlaybackTime; }
            set { this._strAudioPlaybackTime = value; }
        }
        private string _strAudioviaBluetoothTime;
        public string strAudioviaBluetoothTime
        {
            get { return this._strAudioviaBluetoothTime; }
            set { this._strAudioviaBluetoothTime = value; }
        }
        private string _str2DGameTime;
        public string str2DGameTime
        {
            get { return this._str2DGameTime; }
            set { this._str2DGameTime = value; }
        }
        private string _str3DGameTime;
        public string str3DGameTime
        {
            get { return this._str3DGameTime; }
            set { this._str3DGameTime = value; }
        }
        private string _strVideoRecordingTime;
        public string strVideoRecordingTime
        {
            get { return this._strVideoRecordingTime; }
            set { this._strVideoRecordingTime = value; }
        }
        private string _strPhotoTakingTime;
        public string strPhotoTakingTime
        {
            get { return this._strPhotoTakingTime; }
            set { this._strPhotoTakingTime = value; }
        }
        private string _strGPSNavigationTime;
        public string strGPSNavigationTime
        {
            get { return this._strGPSNavigationTime; }
            set { this._strGPSNavigationTime = value; }
        }
        private string _strReadingTime;
        public string strReadingTime
        {
            get { return this._strReadingTime; }
            set { this._strReadingTime = value; }
        }
        private string _strStandingTime;
        public string strStandingTime
        {
            get { return this._strStandingTime; }
            set { this._strStandingTime = value; }
        }
        /// <summary>
        /// Last Time property; adding a new activity takes both a plain and a Time property to keep
        /// the two groups aligned.
        /// </summary>
        private string _strLEDTorchTime;
        public string strLEDTorchTime
        {
            get { return this._strLEDTorchTime; }
            set { this._strLEDTorchTime = value; }
        }

    }
}
