/*
 * Base class for the per-car race components. On Start it finds the shared road info and match UI
 * objects, collects the sibling helper components on the same GameObject into protected fields,
 * and then calls Init and InitListeners in that order, so subclasses can override either one. Init
 * decides whether this car belongs to the local player by comparing its transform with the one the
 * match reports. ClearScript removes every MonoBehaviour on the GameObject, and direct BaseGame
 * subclasses get Destroy called first.
 */
using UnityEngine;
using gnet;

public class BaseGame : MonoBehaviour
{
        protected bool myCar = false;
        protected GameMatch gameMatch;
        protected RoadInfo roadInfo;
        protected RaceCar raceCar;
        protected DirectFixed directFixed;
        protected CarFormula carFormula;
        protected DeviceHelper deviceHelper;
        protected CountDistance countDistance;
        protected CheckState checkState;
        protected ScoreCheck scoreCheck;
        protected ResetCar resetCar;
        protected SkillHelper skillHelper;
        protected FinishHelper finishHelper;

        public GameUser carModel;
        public CarModel _carModel;
        public RequestFinishMatch cmd;
        public ResultModel rm;
	
	    public BaseGame ()
	    {
	    }
	
	    public virtual void Destroy ()
	    {
	    }
        /// initiate
        protected virtual void Start()
        {
            // The scene must contain objects named "3DRoot" and "Game_UI"; if either is missing,
            // GameObject.Find returns null, the GetComponent call throws, and Init and
            // InitListeners never run.
            roadInfo = GameObject.Find("3DRoot").GetComponent<RoadInfo>();
            gameMatch = GameObject.Find("Game_UI").GetComponentInChildren<GameMatch>();
            raceCar = GetComponent<RaceCar>();
            directFixed = GetComponent<DirectFixed>();
            carFormula = GetComponent<CarFormula>();
            deviceHelper = GetComponent<DeviceHelper>();
            countDistance = GetComponent<CountDistance>();
            checkState = GetComponent<CheckState>();
            scoreCheck = GetComponent<ScoreCheck>();
            resetCar = GetComponent<ResetCar>();
            skillHelper = GetComponent<SkillHelper>();
            finishHelper = GetComponent<FinishHelper>();
            Init();
            InitListeners();
        }

        protected virtual void Init()
        {
            // This depends on gameMatch having been resolved in Start; only the transform the
            // match returns as its own car sets myCar.
            if (transform == gameMatch.GetMyCar())
            {
                myCar = true;
            }
            else
            {
                myCar = false;
            }
        }
        /// init event
        protected virtual void InitListeners()
        {
        }

        protected void ClearScript()
        {
            foreach (MonoBehaviour monoBehaviour in gameObject.GetComponents<MonoBehaviour>())
            {
                // Only classes whose immediate base is BaseGame get Destroy; a class two levels
                // down the hierarchy is removed without it.
                if (monoBehaviour.GetType().BaseType == typeof(BaseGame))
                {
                    BaseGame b = monoBehaviour as BaseGame ;
                    b.Destroy();
                }
                // Every MonoBehaviour is destroyed, BaseGame or not, including the component
                // running this loop.
                DestroyImmediate(monoBehaviour);
            }
        }
}
