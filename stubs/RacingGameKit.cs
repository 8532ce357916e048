// Stand-in for the racing kit: the race manager with the members Controller sets. It drives no
// race; at Start it logs the race it was given.
using UnityEngine;

namespace RacingGameKit
{
    public enum RaceTypeEnum { Sprint, LapKnockout, Circuit, TimeAttack }

    public class Race_Manager : MonoBehaviour
    {
        public RaceTypeEnum RaceType;
        public GameObject HumanRacerPrefab;

        void Start()
        {
            Debug.Log("Race: " + RaceType + ", " + HumanRacerPrefab.name);
        }
    }
}
