/*
 * Plays particle effects for car skills on a PlayerFX child. TurnOn looks up a per-skill handler,
 * and every registered handler passes into SetSkillEffect, which packs the skill's asset name,
 * on/off state and duration into an EffectModel. LoadPlayerEffect either reuses an effect already
 * spawned under PlayerFX or loads its bundle asynchronously and spawns it. It then calls
 * TurnPS_PlayerFX_CallBack, which starts or stops the particle systems. When an effect is started
 * with a nonzero duration, a coroutine later calls the same handler with state false to stop it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarSkillEffect : MonoBehaviour
{
    /// <summary>
    /// Signature of the entries in effectHandlers. State true starts the effect, and timeStamp is
    /// its duration in seconds, where 0 means it never stops on its own.
    /// </summary>
    public delegate void EffectHandler(short skillId, bool state, float timeStamp);
    /// <summary>
    /// Continuation that runs once the effect object exists under the holder. It receives the model
    /// that travelled through the load.
    /// </summary>
    public delegate void EffectHandler2(short skillId, EffectModel model, float timeStamp);
    public delegate void LoadEffect(SkillEffect skillEffect, EffectModel model);

    public uint userId;

    public Transform skillImg;

    private Transform car;

    private Transform playerFX;

    /// <summary>
    /// Maps a skill id to its handler. TurnOn ignores ids that are absent, while TurnOff indexes
    /// the map directly, so it only works for ids that went through TurnOn.
    /// </summary>
    private Dictionary<short, EffectHandler> effectHandlers = new Dictionary<short, EffectHandler>();

    private void Start()
    {
        car = transform;
        // PlayerFX must be a direct child. SetSkillEffect uses it as the holder, and the callback
        // searches it by asset name.
        playerFX = transform.Find("PlayerFX");
        // Dictionary.Add throws on a duplicate key, so Init must run only once per component.
        Init();
    }

    private void Init()
    {
        effectHandlers.Add(1001, XianFengChongChi);
        effectHandlers.Add(1002, XunBengChongFeng);
        effectHandlers.Add(1003, YueQian);
        effectHandlers.Add(1004, BaoFa);
        effectHandlers.Add(1005, GuoWanDaShi);
        // Ids 1500 and 1501 reuse the handlers of 1001 and 1002. The skill id passed along still
        // selects a different SkillEffect record.
        effectHandlers.Add(1500, XianFengChongChi);
        effectHandlers.Add(1501, XunBengChongFeng);
        effectHandlers.Add(1502, PaPoLi);
        effectHandlers.Add(1503, WanMeiPingHeng);
        effectHandlers.Add(1504, LiuXianXing);
        effectHandlers.Add(1507, BaoChiHuoHou);
        effectHandlers.Add(1508, XianShuJiShu);
    }

    private void XianFengChongChi(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    private void XunBengChongFeng(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    private void KuanShuQiPao(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    private void WenJian(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    private void YueQian(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    private void BaoFa(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    private void GuoWanDaShi(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    private void PaPoLi(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    private void WanMeiPingHeng(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    private void LiuXianXing(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    private void BaoChiHuoHou(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    private void XianShuJiShu(short skillId, bool state, float timeStamp)
    {
        SetSkillEffect(skillId, state, timeStamp, TurnPS_PlayerFX_CallBack, LoadPlayerEffect);
    }

    public void TurnOn(short skillId)
    {
        if (effectHandlers.ContainsKey(skillId))
        {
            // The record's time becomes the duration. A time of 0 plays the effect without ever
            // scheduling a stop.
            SkillEffect skillEffect = EffectDB.GetSkillEffect(skillId);
            effectHandlers[skillId](skillId, true, skillEffect.time);
        }
    }

    IEnumerator TurnOff(short skillId, float time)
    {
        // WaitForSeconds counts scaled time, so multiplying by timeScale makes the wait last about
        // time real seconds. For example, time 3 at timeScale 2 waits 6 scaled seconds.
        yield return new WaitForSeconds(time * Time.timeScale);
        // Running the handler again with state false and duration 0 stops the particles without
        // scheduling another TurnOff.
        effectHandlers[skillId](skillId, false, 0);
    }

    private void Turn_PS(short skillId, Transform emitTf, bool state, float time = 0)
    {
        ParticleSystem[] emits = emitTf.GetComponentsInChildren<ParticleSystem>();

        List<ParticleSystem> particleSystems = new List<ParticleSystem>(emits);
        // Sorting by startDelay plays and stops the systems in order of their start delay, lowest
        // first.
        particleSystems.Sort(Compare);

        foreach (ParticleSystem ps in particleSystems)
        {
            ps.enableEmission = state;
            if (state)
            {
                ps.Play();
            }
            else
            {
                ps.Stop();
            }
        }

        // The stop is scheduled only when turning on with a nonzero duration, so a stop call never
        // re-arms itself.
        if (state && time != 0)
        {
            StartCoroutine(TurnOff(skillId, time));
        }
    }

    private void Turn_PE(short skillId, Transform emitTf, bool state, float time = 0)
    {
        // Same on/off logic for legacy ParticleEmitter components, which only have their emit flag
        // toggled.
        ParticleEmitter[] emits = emitTf.GetComponentsInChildren<ParticleEmitter>();
        foreach (ParticleEmitter pe in emits)
        {
            pe.emit = state;
        }

        if (state && time != 0)
        {
            StartCoroutine(TurnOff(skillId, time));
        }
    }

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

    private void LoadPlayerEffect(SkillEffect effect, EffectModel model)
    {
        // The spawned copy is named after the asset. A child with that name therefore means the
        // effect was loaded before, so it is reused without another download.
        if (model.holder.Find(model.assetName) == null)
        {
            // The model travels with the request. __EffectLoadedHandler reads it back from
            // r.extend to learn where to parent the object and what to call next.
            Utils.rm.LoadResourceAsync(Utils.UrlHead + "NetAssets/Car/SkillEffect/" + effect.assetName + ".unity3d", __EffectLoadedHandler, null, model);
        }
        else
        {
            model.callBack(model.skillId, model, model.timeStamp);
        }
    }

    private void LoadHZEffect(SkillEffect effect, EffectModel model)
    {
        if (model.holder.Find(model.assetName) == null)
        {
            Utils.rm.LoadResourceAsync(Utils.UrlHead + "NetAssets/Car/SkillEffect/" + effect.assetName + ".unity3d", __EffectLoadedHandler, null, model);
        }
        else
        {
            model.callBack(model.skillId, model, model.timeStamp);
        }
    }

    private IEnumerator __EffectLoadedHandler(Resource r)
    {
        EffectModel model = (EffectModel)r.extend;
        GameObject go = Instantiate(r.mainAsset) as GameObject;
        // This name is what lets LoadPlayerEffect and TurnPS_PlayerFX_CallBack find the instance
        // again.
        go.name = model.assetName;
        // Setting parent keeps the world rotation and rewrites the local angles. The prefab's own
        // angles are therefore saved first and restored relative to the holder.
        Vector3 angles = new Vector3(go.transform.localEulerAngles.x, go.transform.localEulerAngles.y, go.transform.localEulerAngles.z);
        go.transform.parent = model.holder;
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = angles;
        // The callback runs only after parenting, so the Find in TurnPS_PlayerFX_CallBack can
        // locate the object.
        model.callBack(model.skillId, model, model.timeStamp);
        yield return null;
    }

    private void SetSkillEffect(short skillId, bool state, float timeStamp, EffectHandler2 callBack,LoadEffect loadEffect)
    {
        // Each call builds a fresh model, and the holder is PlayerFX whichever handler calls in.
        SkillEffect skillEffect = EffectDB.GetSkillEffect(skillId);
        EffectModel model = new EffectModel();
        model.skillId = skillId;
        model.holder = playerFX;
        model.assetName = skillEffect.assetName;
        model.state = state;
        model.timeStamp = timeStamp;
        model.callBack = callBack;
        loadEffect(skillEffect, model);
    }

    private void TurnPS_PlayerFX_CallBack(short skillId, EffectModel model, float timeStamp)
    {
        // Finds the effect spawned under PlayerFX by its asset name and switches its particle
        // systems to the model's state.
        Turn_PS(skillId, playerFX.Find(model.assetName), model.state, timeStamp);
    }
}

/// <summary>
/// Carries one effect request through the asynchronous load, bundling everything the callback
/// needs.
/// </summary>
public class EffectModel : Model
{
    public short skillId;
    public Transform holder;
    public string assetName;
    public bool state;
    public float timeStamp;
    public CarSkillEffect.EffectHandler2 callBack;
}
