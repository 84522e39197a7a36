using UnityEngine;

namespace RALVEREL
{
    //Account 에도 중복 정의 되어 있으니 셍성시 수정 필요 RALVEREL_AccountManager.cs
    public enum _e_language : byte
    {
        none = 0,               //_LobbyData.h
        english = 1, 
        korean = 2,             //RALVEREL_AccountManager.cs
        spanish = 3,            //RALVEREL_AccountManager.cs
        russian = 4,
        hebrew = 5,             //RALVEREL_AccountManager.cs
        portuguese = 6,
        german = 7,
        chinese_traditional = 8, //RALVEREL_AccountManager.cs
        chinese_simplified = 9, 
        japanese = 10,
        vietnamese = 11, 

        /// <summary>
        /// last is one past the final language, so it equals 12.
        /// </summary>
        last,       
        // shine_constants 파일에 정의
        start = english,
        max = vietnamese,
        count = vietnamese,
    }
}
