/*
 * Keeps client-wide settings in static fields (music, sound, showing other players, fixed camera
 * and language) and saves them with PlayerPrefs. InitConfig must run first: it registers three
 * language configs, loads the saved toggles and picks the client language. UpdateGameSetting
 * stores a new toggle value and saves it; for audio settings it also passes the value to
 * AudioManager. GetLanguageConfig looks up the config for a language.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Links a game language id to the Application.systemLanguage values that select it, plus two
/// resource key strings.
/// </summary>
public class LanguageConfig
{
    public int gameLanId;
    public int[] systemLanIdList;
    public string languageKey;
    public string randomNameKey;

    public LanguageConfig(int _gameLanId, int[] _systemLanIdList, string _languageKey, string _randomNameKey) {
        gameLanId = _gameLanId;
        systemLanIdList = _systemLanIdList;
        languageKey = _languageKey;
        randomNameKey = _randomNameKey;
    }
}

namespace DataBaseSpace{

    public static class GameSetting{
        static LanguageEnum _clientLanguageEnum;
        static bool isPlay__MusicBg = true;

        static bool isPlay__GameSound = true;

        static bool isshow__OtherPlayers = true;

        static bool mIsFixedCamera = false;
        public static bool IsPlay__MusicBg{
            get{return isPlay__MusicBg;}
        }
        public static bool IsPlay__GameSound{
            get{return isPlay__GameSound;}
        }
        public static bool IsshowOtherPlayers {
            get {return isshow__OtherPlayers;}
        }

        public static bool IsFixedCamera {
            get { return mIsFixedCamera; }
        }
        /// <summary>
        /// The setter saves the value under "Language" at once, and InitConfig reads it back on the
        /// next start.
        /// </summary>
        public static LanguageEnum ClientLanguageEnum { get{return _clientLanguageEnum;} set{
                _clientLanguageEnum = value;
                PlayerPrefs.SetInt("Language",(int)_clientLanguageEnum);
        } }
        /// <summary>
        /// Unhandled enum values change nothing.
        /// </summary>
        public static void UpdateGameSetting(GameSettingEnum settingEnum, bool setting)
        {
            switch (settingEnum)
            {
                case GameSettingEnum.MusicBG:
                    isPlay__MusicBg = setting;
                    PlayerPrefs.SetString("BGMusic", IsPlay__MusicBg.ToString());
                    AudioManager.Instance.GameSetting__BgMusic(isPlay__MusicBg);
                    break;
                case GameSettingEnum.GameSound:
                    isPlay__GameSound = setting;
                    PlayerPrefs.SetString("Sound", IsPlay__GameSound.ToString());
                    AudioManager.Instance.GameSetting__Sound(IsPlay__GameSound);
                    break;
                case GameSettingEnum.ShowOtherPlayers:
                    isshow__OtherPlayers = setting;
                    PlayerPrefs.SetString("ShowOthers", IsshowOtherPlayers.ToString());
                    break;  
                case GameSettingEnum.FixedCamera:
                    mIsFixedCamera = setting;
                    // Saved as the int 1 or 0, while the other toggles are saved as bool.ToString
                    // text that bool.Parse reads back.
                    PlayerPrefs.SetInt("FixedCamera2", IsFixedCamera ? 1 : 0);
                    break;
            }
        }

        private static Dictionary<int, LanguageConfig> languageConfigDict = new Dictionary<int, LanguageConfig>();

        /// <summary>
        /// Must run only once, because Dictionary.Add throws when keys 1 to 3 already exist.
        /// </summary>
        public static void InitConfig() {
            languageConfigDict.Add(1, new LanguageConfig(1, new int[] { 40, 6 }, "Key", "Simplified"));
            languageConfigDict.Add(2, new LanguageConfig(2, new int[] { 41 }, "TraditionalChinese", "Traditional"));
            languageConfigDict.Add(3, new LanguageConfig(3, new int[] { 10 }, "English", "English"));


            string isPlay__MusicBg_str = PlayerPrefs.GetString("BGMusic", string.Empty);
            string isPlay__GameSound_str = PlayerPrefs.GetString("Sound", string.Empty);
            string isshow__OtherPlayers_str = PlayerPrefs.GetString("ShowOthers", string.Empty);
            int isFixedCamera = PlayerPrefs.GetInt("FixedCamera2", 0);

            // An empty string means the setting was never saved, so it defaults to true.
            isPlay__MusicBg = string.IsNullOrEmpty(isPlay__MusicBg_str) ? true : bool.Parse(isPlay__MusicBg_str);
            isPlay__GameSound = string.IsNullOrEmpty(isPlay__GameSound_str) ? true : bool.Parse(isPlay__GameSound_str);  
            isshow__OtherPlayers = string.IsNullOrEmpty(isshow__OtherPlayers_str) ? true : bool.Parse(isshow__OtherPlayers_str);
            mIsFixedCamera = isFixedCamera > 0;


            // -1 means no saved choice. The system language is then checked against each config's
            // list, and the first config that contains it wins. For example, a system language
            // value of 10 matches config 3.
            int languageId = PlayerPrefs.GetInt("Language", -1);
            if (languageId == -1) {
                int systemLanId = (int)Application.systemLanguage;
                foreach (var pair in languageConfigDict) {
                    if (System.Array.IndexOf(pair.Value.systemLanIdList, systemLanId) != -1) {
                        languageId = pair.Value.gameLanId;
                        break;
                    }
                }
            }

            // The id is still -1 when no config matched, and any id without a config falls back to
            // English. Otherwise the id is cast straight to LanguageEnum.
            if (!languageConfigDict.ContainsKey(languageId)) {
                _clientLanguageEnum = LanguageEnum.English;
            }
            else {
                _clientLanguageEnum = (LanguageEnum)languageId;
            }

            Logger.Log("Language:" + _clientLanguageEnum);
        }

        /// <summary>
        /// Returns null for a language without a registered config, including any call made before
        /// InitConfig.
        /// </summary>
        public static LanguageConfig GetLanguageConfig(LanguageEnum languageEnum) {
            int languageId = (int)languageEnum;
            if (languageConfigDict.ContainsKey(languageId)) {
                return languageConfigDict[languageId];
            }
            return null;
        }
    }
}
