/*
 * Keys for looking up localized UI strings, each given an explicit number.
 */
using UnityEngine;

namespace AutoLocalization
{
    public enum LocalizedTextKey
    {
        /// <summary>
        /// None is 0, the default value of an unset key field.
        /// </summary>
        None = 0,
        PLAY = 1,
        EXIT = 2,
        TUTORIAL = 3,
        Language = 4,
        BestScore = 5,
        BestWaveCount = 6,
        Wave = 7,
        Repair = 8,
        EnergyShield = 9,
        AutoTurret = 10,
        EMP = 11,
        CassetteBomb = 12,
        CumulativeBomb = 13,
        DetonatingBomb = 14,
        EMPBomb = 15,
        FragmentationBomb = 16,
        StandartBomb = 17,
        TapPage = 18,
        GameOver = 19,
        Score=20,
        SelectLang = 21,
        /// <summary>
        /// Explicit values keep each key's number fixed even if members are reordered.
        /// </summary>
        RemoveAds = 22

    }
}
