/*
 * Spawns a car's particle effects and switches them on and off. Init registers each effect type
 * with a polling handler and an empty object list, then starts an asynchronous asset load. The
 * load callback creates one copy at each named spawn point and parents it under the GMFX holder.
 * Only after that does it add the handler to the list that Update runs every frame. Each handler
 * reads race state (road, speed, fuel, durability, score flags, input) and switches the effect's
 * ParticleSystem or ParticleEmitter components, using boolean fields to latch one-shot effects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CarGeneralEffect : BaseGame
{
    public delegate void EffectHandler();

    private Transform gm_fx;//通用特效组所在
    /// <summary>
    /// Both dictionaries are keyed by the GEType value as uint, which the load callback matches
    /// against CarEffect.id.
    /// </summary>
    private Dictionary<uint, EffectHandler> effectHandlers = new Dictionary<uint, EffectHandler>();
    private Dictionary<uint, List<GameObject>> effectObjs = new Dictionary<uint, List<GameObject>>();

    /// <summary>
    /// Holds only handlers whose assets have finished loading, in load-completion order.
    /// </summary>
    private List<EffectHandler> handlers = new List<EffectHandler>();
    /// <summary>
    /// kmd, md, kpl and pl stay true once set, so those effects start only once. js tracks whether
    /// the JiaShu effect is currently on.
    /// </summary>
    private bool kmd = false;
    private bool md = false;
    private bool kpl = false;
    private bool pl = false;
    private bool js = false;
    protected override void Start()
    {
        base.Start();
        Init();
    }

    private void Init()
    {
        gm_fx = transform.Find("GMFX");
        // Without a GMFX child nothing is registered, and Update has no handlers to run.
        if (gm_fx == null)return;
        AddEffect(GEType.FireStart,FireStar);
        AddEffect(GEType.KuaiMeiDian,KuaiMeiDian);
        AddEffect(GEType.MeiDian, MeiDian);
        AddEffect(GEType.KuaiPoLan, KuaiPoLan);
        AddEffect(GEType.PoLan, PoLan);
        AddEffect(GEType.WanMeiGuoWan, WanMeiGuoWan);
        AddEffect(GEType.JiShu, JiShu);
        AddEffect(GEType.JianChaDian, JianChaDian);
        AddEffect(GEType.JiaShu, JiaShu);
        AddEffect(GEType.ShuDuXian, ShuDuXian);
        AddEffect(GEType.yingzhang, yingzhang);
    }

    private void AddEffect(GEType type, EffectHandler handler)
    {
        uint stype = (uint)type;
        // Dictionary.Add throws if the same type is registered twice.
        effectHandlers.Add(stype, handler);
        effectObjs.Add(stype, new List<GameObject>());
        CarEffect ce = EffectDB.GetEffect(stype);
        string url = AssetDB.GetAssetUrl(stype, ce.assetType);
        // The CarEffect is passed as the resource's extend value, so the callback knows which
        // effect has loaded.
        Utils.rm.LoadResourceAsync(url, __CallBackHandler, null, ce);
    }

    private IEnumerator __CallBackHandler(Resource r)
    {
        CarEffect ce = r.extend as CarEffect;
        List<Transform> points = new List<Transform>();
        Utils.GetChilds(transform, ce.points, ref points);
        List<GameObject> os = effectObjs[ce.id];
        foreach (Transform tf in points)
        {
            GameObject o = GameObject.Instantiate(r.mainAsset) as GameObject;
            // Removes the last seven characters, the length of the "(Clone)" suffix Unity appends
            // to instantiated names.
            o.name = o.name.Substring(0, o.name.Length - "(clone)".Length);
            SetEFPosition(o, tf, tf.localPosition, gm_fx);
            os.Add(o);
        }
        handlers.Add(effectHandlers[ce.id]);
        //上下轮胎区分左右
        if (ce.id == 1)
        {
            // For id 1, each copy is shifted 0.05 along local x: to -x when the point's
            // grandparent name contains a capital L, to +x otherwise. It is also suffixed _L or _R
            // for FireStar.
            for (int i = 0; i < points.Count; i++)
            {
                Transform tf = points[i];
                Vector3 v3 = points[i].localPosition;
                string name = tf.parent.parent.name;
                if (name.IndexOf("L") != -1)
                {
                    SetEFPosition(os[i], tf, new Vector3(v3.x - 0.05f, v3.y, v3.z), gm_fx);
                    os[i].name += "_L";
                }
                else
                {
                    SetEFPosition(os[i], tf, new Vector3(v3.x + 0.05f, v3.y, v3.z), gm_fx);
                    os[i].name += "_R";
                }
            }
        }
        yield return null;
    }

    private void FireStar()
    {
        DirectFixed dr = transform.GetComponent<DirectFixed>();
        RaceCar car = transform.GetComponent<RaceCar>();
        RoadInfo info = dr.roadInfo;
        // Uses only the id 1 copies, which carry the _L/_R suffix set at load.
        if (effectObjs.ContainsKey((int)1))
        {
            uint stype = (uint)1;
            // On a curve above showInstantSpeed 25, right-facing curves switch on the _L copies
            // and left-facing curves the _R copies. Every other case turns all copies off on each
            // call.
            if (dr.curRoad && info.info.ContainsKey(dr.curRoad) && info.info[dr.curRoad].isCurve
                && car.showInstantSpeed > 25)
            {
                foreach (GameObject o in effectObjs[stype])
                {
                    if (dr.curRoad.GetComponent<RoadProperty>().curveFace == CurveFace.Right)
                    {
                        
                        if (o.name.IndexOf("_L") != -1)
                            Turn_PE(o.transform, true, 0f);
                        else
                            Turn_PE(o.transform, false, 0f);

                    }
                    else
                    {
                        if (o.name.IndexOf("_R") != -1)
                            Turn_PE(o.transform, true, 0f);
                        else
                            Turn_PE(o.transform, false, 0f);
                    }
                }
            }
            else
            {
                foreach (GameObject o in effectObjs[stype])
                {
                    Turn_PE(o.transform, false, 0f);
                }
            }
        }
    }

    private void KuaiMeiDian()
    {
        CheckState cs = GetComponent<CheckState>();
        float mfuel;
        // carModel is used when set; _carModel is the fallback.
        if(cs.carModel != null)
            mfuel = cs.carModel.MaxPower;
        else
            mfuel = cs._carModel.MaxPower;
        float fuel;
        if (cs.carModel != null)
            fuel = cs.carModel.Power;
        else
            fuel = cs._carModel.Power;
        float cfuel = fuel - cs.spendPower;
        // Remaining fuel below 20% of the maximum starts the effect once. Example: MaxPower 100,
        // Power 100 and spendPower 85 give 0.15. At zero or below it is switched off on every
        // call, while kmd stays true.
        if ((cfuel / mfuel) < 0.2f && !kmd)
        {
            kmd = true;
            Debug.Log("KuaiMeiDian.");
            TurnPS(GEType.KuaiMeiDian, true);
        }
        if (cfuel <= 0)
        {
            TurnPS(GEType.KuaiMeiDian, false);
        }
    }

    private void MeiDian()
    {
        CheckState cs = GetComponent<CheckState>();
        float mfuel;
        if (cs.carModel != null)
            mfuel = cs.carModel.MaxPower;
        else
            mfuel = cs._carModel.MaxPower;
        float fuel;
        if (cs.carModel != null)
            fuel = cs.carModel.Power;
        else
            fuel = cs._carModel.Power;
        float cfuel = fuel - cs.spendPower;
        // Starts once when remaining fuel reaches zero; md never resets.
        if ((cfuel / mfuel) <= 0 && !md)
        {
            md = true;
            Debug.Log("MeiDian.");
            TurnPS(GEType.MeiDian, true);
        }
    }

    /// <summary>
    /// Same thresholds as KuaiMeiDian, applied to Dura, MaxDura and spendDura.
    /// </summary>
    private void KuaiPoLan()
    {
        CheckState cs = GetComponent<CheckState>();
        float mdura;
        if (cs.carModel != null)
            mdura = cs.carModel.MaxDura;
        else
            mdura = cs._carModel.MaxDura;
        float dura;
        if (cs.carModel != null)
            dura = cs.carModel.Dura;
        else
            dura = cs._carModel.Dura;
        float cdura = dura - cs.spendDura;
        if ((cdura / mdura) < 0.2f && !kpl)
        {
            kpl = true;
            Debug.Log("KuaiPoLan.");
            TurnPS(GEType.KuaiPoLan, true);
        }
        if (cdura <= 0)
        {
            TurnPS(GEType.KuaiPoLan, false);
        }
    }

    private void PoLan()
    {
        CheckState cs = GetComponent<CheckState>();
        float mdura;
        if (cs.carModel != null)
            mdura = cs.carModel.MaxDura;
        else
            mdura = cs._carModel.MaxDura;
        float dura;
        if (cs.carModel != null)
            dura = cs.carModel.Dura;
        else
            dura = cs._carModel.Dura;
        float cdura = dura - cs.spendDura;
        if ((cdura / mdura) <= 0 && !pl)
        {
            pl = true;
            Debug.Log("PoLan.");
            TurnPS(GEType.PoLan, true);
        }
    }

    private void WanMeiGuoWan()
    {
        // Clearing scoreCheck's flag consumes it, so each time the flag is set the effect plays
        // once. JiShu and JianChaDian follow the same pattern.
        if (scoreCheck.wmgw)
        {
            scoreCheck.wmgw = false;
            TurnPS(GEType.WanMeiGuoWan, true);
        }
    }

    private void JiShu()
    {
        if (scoreCheck.js)
        {
            scoreCheck.js = false;
            TurnPS(GEType.JiShu, true);
        }
    }

    private void JianChaDian()
    {
        if (scoreCheck.jcd)
        {
            scoreCheck.jcd = false;
            TurnPS(GEType.JianChaDian,true);
        }
    }

    private void JiaShu()
    {
        // Only in Control mode for the player's car. Pressing RightTurn starts the effect and
        // releasing it stops it, and js makes each switch happen once per change. Nothing changes
        // while FinishHelper.stop is set.
        if (GameMatch.gameType == GameType.Control && myCar)
        {
            FinishHelper fh = GetComponent<FinishHelper>();
            if (RightTurn.down && !fh.stop && !js)
            {
                js = true;
                TurnPS(GEType.JiaShu, true);
            }
            if (!RightTurn.down && !fh.stop && js)
            {
                js = false;
                TurnPS(GEType.JiaShu, false);
            }
        }
    }
    private void ShuDuXian()
    {
        if (raceCar)
        {
            // Above showInstantSpeed 20 the legacy emitters are set on at every call, otherwise
            // off.
            if (raceCar.showInstantSpeed > 20)
            {
                TurnPE(GEType.ShuDuXian, true);
            }
            else
            {
                TurnPE(GEType.ShuDuXian, false);
            }
        }
    }
    private void yingzhang()
    {
        if (raceCar)
        {
            // Above 26 the systems are enabled and Play is called on every call, otherwise they
            // are stopped.
            if (raceCar.showInstantSpeed > 26)
            {
                TurnPS(GEType.yingzhang, true);
            }
            else
            {
                TurnPS(GEType.yingzhang, false);
            }
        }
    }

    /// <summary>
    /// Setting localPosition under the point's parent places the effect in that parent's space.
    /// Reassigning the parent keeps the world position, then rotation is zeroed relative to
    /// targetHolder.
    /// </summary>
    void SetEFPosition(GameObject ef, Transform point, Vector3 v3, Transform targetHolder)
    {
        ef.transform.parent = point.parent;
        ef.transform.localPosition = v3;
        ef.transform.parent = targetHolder;
        ef.transform.localEulerAngles = Vector3.zero;
    }

    void TurnPE(GEType type, bool state)
    {
        foreach(GameObject ef in effectObjs[(uint)type])
            Turn_PE(ef.transform,state,0);
    }

    void TurnPS(GEType type, bool state)
    {
        foreach (GameObject ef in effectObjs[(uint)type])
            Turn_PS(ef.transform, state,0);
    }

    void Update()
    {
        
        foreach (EffectHandler handler in handlers)
        {
            handler();
        }
    }

    #region 服务方法
    void Turn_PS(Transform emitTf, bool state,float time = 0)
    {
        ParticleSystem[] ps = emitTf.GetComponentsInChildren<ParticleSystem>();
        List<ParticleSystem> lps = new List<ParticleSystem>(ps);
        // Systems are started in ascending startDelay order.
        lps.Sort(Compare);
        foreach (ParticleSystem p in lps)
        {
            p.enableEmission = state;
            if(state)
                p.Play();
            else
                p.Stop();
        }
        // Every call in this class passes time 0, so no delayed switch-off is scheduled here.
        if (state && time != 0)
        {
            StartCoroutine(TurnOff_PS(emitTf, time));
        }
    }

    void Turn_PE(Transform emitTf, bool state,float time=0)
    {
        ParticleEmitter[] pes = emitTf.GetComponentsInChildren<ParticleEmitter>();
        foreach (ParticleEmitter pe in pes)
        {
            pe.emit = state;
        }
        if (state && time != 0)
        {
            StartCoroutine(TurnOff_PE(emitTf, time));
        }
    }

    IEnumerator TurnOff_PS(Transform emitTf, float time)
    {
        // The wait is multiplied by timeScale, so time is roughly in unscaled seconds.
        yield return new WaitForSeconds(time * Time.timeScale);
        Turn_PS(emitTf, false, 0);
    }

    IEnumerator TurnOff_PE(Transform emitTf, float time)
    {
        yield return new WaitForSeconds(time * Time.timeScale);
        Turn_PE(emitTf, false, 0);
    }

    /// <summary>
    /// Orders by startDelay ascending. List.Sort is not stable, so systems with equal delays may
    /// run in any order.
    /// </summary>
    private int Compare(ParticleSystem ps1, ParticleSystem ps2)
    {
        if (ps1.startDelay < ps2.startDelay)
        {
            return -1;
        }
        else if (ps1.startDelay == ps2.startDelay)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }
    #endregion

}
