/*
 * Base for navmesh-driven non-player roles. UpdateRole dispatches on roleState to virtual
 * per-state methods that subclasses override, while the base versions only log or do nothing. The
 * player transform, the transform to face and both lookup tags are static, so one setter call
 * affects every role. StartRole loads the free and hide points of the current map and then picks a
 * first destination. ApplyDamage counts hits, forces the Fighting state and hands off to the
 * Killed hook, while RoleDIe turns the hit count into a coin reward.
 */
using UnityEngine;

public class RoleI : MonoBehaviour
{
    public NavMeshAgent man;
    public static Transform playerObj;
    public static Transform towardPlayer;
    public static string playerTag;
    public static string towardTag;
    public LayerMask layerMask;
    public Transform headObj;
    protected float attackTimeInterval = 0.1f;
    public float attackforce = 1f;
    protected float beginAttackTime;
    public float blood = 100f;
    public float defense = 0.1f;
    public Vector3 destination = Vector3.zero;
    public float findingPlayerCount;
    public float fullBlood = 100f;
    public int hitedCount;
    public float hitPlayRandom = 1f;
    protected Transform[] hidePoints;
    /// <summary>
    /// Horizontal distance, in world units, below which NearTarget and NearDestination count as
    /// arrived. SetReachTargetDistance changes it per role.
    /// </summary>
    protected float REACHTARGETDISTANCE = 0.5f;
    public float roleAi;
    public RoleState roleState = RoleState.Idle;
    public RoleState preRoleState = RoleState.Idle;
    protected Transform[] rolePoints;
    public float starTime;
    public float TIMELONG = 5.5f;

    protected void StartRole()
    {
        // Loaded once per role from the tagged GenerateGangstersPoints object, under Map plus the
        // current index, then FreePoint or HidePoint. GetComponentsInChildren<Transform> also
        // returns the FreePoint or HidePoint transform itself, so that position is one of the
        // candidates.
        if (rolePoints == null)
        {
            var points = GameObject.FindGameObjectWithTag("GenerateGangstersPoints");
            rolePoints =
                points.transform.FindChild("Map" + GameR.mapManager.GetCurMapIndex()).FindChild("FreePoint")
                    .GetComponentsInChildren<Transform>();
        }
        if (hidePoints == null)
        {
            var points = GameObject.FindGameObjectWithTag("GenerateGangstersPoints");
            hidePoints = points.transform.FindChild("Map" + GameR.mapManager.GetCurMapIndex()).FindChild("HidePoint")
                .GetComponentsInChildren<Transform>();
        }
        // The destination is chosen after both point arrays are filled, so RandomDestination has
        // points to draw from.
        man = GetComponent<NavMeshAgent>();
        RandomDestination();
    }

    protected void RandomDestination()
    {
        // In the Hide state a hide point is always chosen. Otherwise Range(0, 10) < 5 holds for
        // 0-4 out of 0-9, so hide and free points each win half the time. If the needed array is
        // null, the previous destination stays.
        if (roleState == RoleState.Hide)
        {
            if (hidePoints != null)
            {
                destination = hidePoints[Random.Range(0, hidePoints.Length)].transform.position;
            }
        }
        else if (Random.Range(0, 10) < 5)
        {
            if (hidePoints != null)
            {
                destination = hidePoints[Random.Range(0, hidePoints.Length)].transform.position;
            }
        }
        else if (rolePoints != null)
        {
            destination = rolePoints[Random.Range(0, rolePoints.Length)].transform.position;
        }
    }

    protected virtual void UpdateRole()
    {
        // Resolved lazily from the static tags, so SetPlayerTag and SetTowardTag must be called
        // before the first update, and an object with each tag must exist. Once found, the
        // transforms are shared by all roles.
        if (!playerObj)
        {
            playerObj = GameObject.FindGameObjectWithTag(playerTag).transform;
        }
        if (!towardPlayer)
        {
            towardPlayer = GameObject.FindGameObjectWithTag(towardTag).transform;
        }
        switch (roleState)
        {
            case RoleState.Die:
                break;

            case RoleState.Hited:
                break;

            case RoleState.Idle:
                PlayIdleAi();
                break;

            case RoleState.Hide:
                PlayHideAi();
                break;

            case RoleState.RandomWalk:
                PlayRandomWalkAi();
                break;

            case RoleState.ReadyFight:
                PlayReadyFightAi();
                break;

            case RoleState.Fighting:
                PlayFightingAi();
                break;

            case RoleState.FindingPlayer:
                PlayFindingPlayerAi();
                break;

            case RoleState.Reload:
                PlayReloadAi();
                break;

            case RoleState.FightingDestroyObj:
                PlayFightingDestroyAi();
                break;

            case RoleState.FightingEggObj:
                PlayFightingEggAi();
                break;

            case RoleState.FindingDestroyObj:
                PlayFindingDestroyAi();
                break;

            case RoleState.FindingEggObj:
                PlayFindingEggAi();
                break;

            case RoleState.SeekHostage:
                SeekHostageAi();
                break;

            case RoleState.NurseHostage:
                NurseHostage();
                break;
        }
    }

    protected virtual void PlayFightingDestroyAi()
    {
        Debug.Log("PlayFightingDestroyAi");
    }

    protected virtual void PlayFightingEggAi()
    {
        Debug.Log("PlayFightingEggAi");
    }

    protected virtual void PlayFindingDestroyAi()
    {
        Debug.Log("PlayFindingDestroyAi");
    }

    protected virtual void PlayFindingEggAi()
    {
        Debug.Log("PlayFindingEggAi");
    }

    protected virtual void PlayIdleAi()
    {
        Debug.Log("PlayIdleAi");
    }

    protected virtual void PlayHideAi()
    {
        Debug.Log("PlayHideAi");
    }

    protected virtual void PlayFightingAi()
    {
        Debug.Log("PlayFightingAi");
    }

    protected virtual void PlayReadyFightAi()
    {
        Debug.Log("PlayReadyFightAi");
    }

    protected virtual void PlayRandomWalkAi()
    {
        Debug.Log("PlayRandomWalkAi");
    }

    protected virtual void PlayFindingPlayerAi()
    {
        Debug.Log("PlayFindingPlayerAi");
    }

    protected virtual void PlayReloadAi()
    {
    }

    /// <summary>
    /// Records the previous state without choosing a new destination, unlike ChangeRoleState.
    /// </summary>
    public void SetRoleState(RoleState rs)
    {
        preRoleState = roleState;
        roleState = rs;
    }

    public virtual void ChangeRoleState(RoleState rs)
    {
        preRoleState = roleState;
        roleState = rs;
        RandomDestination();
    }

    protected bool NoObstacle()
    {
        if (!towardPlayer)
        {
            return false;
        }
        RaycastHit hit;
        // Any collider on layerMask between the head and towardPlayer counts as an obstacle.
        if (Physics.Linecast(headObj.position, towardPlayer.position, out hit, layerMask))
        {
            return false;
        }
        return true;
    }

    public bool CanSeeTarget(Transform target)
    {
        if (!target)
        {
            return false;
        }
        // The line-of-sight test always uses towardPlayer, whatever target is passed. The dot
        // product then accepts any target in the front half; a target straight behind gives a
        // negative value and fails.
        if (NoObstacle())
        {
            var forward = transform.TransformDirection(Vector3.forward);
            var toTarget = target.position - transform.position;
            if (Vector3.Dot(forward, toTarget) > 0f)
            {
                return true;
            }
        }
        return false;
    }

    public bool NearTarget(Transform target)
    {
        if (!target)
        {
            return false;
        }
        if (Distance2Pos(transform.position, target.position) < REACHTARGETDISTANCE)
        {
            return true;
        }
        return false;
    }

    public bool NearTarget(Transform target, float distance)
    {
        if (!target)
        {
            return false;
        }
        if (Distance2Pos(transform.position, target.position) < distance)
        {
            return true;
        }
        return false;
    }

    public bool NearDestination()
    {
        if (Distance2Pos(transform.position, destination) < REACHTARGETDISTANCE)
        {
            return true;
        }
        return false;
    }

    public bool TowardTarget(Transform target)
    {
        if (!target)
        {
            return false;
        }
        var lookRotation = Quaternion.LookRotation(target.position - transform.position, Vector3.up);
        var eulerAngles = transform.rotation.eulerAngles;
        // Each call turns a fraction Time.deltaTime × 5 of the remaining angle, about 0.083 at 60
        // frames per second, so it has to be called every frame until it returns true.
        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime*5f);
        eulerAngles -= transform.rotation.eulerAngles;
        // Returns true once the yaw moved by at most 0.1 degrees in this call, meaning the turn
        // has nearly settled.
        if (Mathf.Abs(eulerAngles.y) > 0.1f)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Snaps instantly; ApplyDamage uses it when the attacker is out of sight.
    /// </summary>
    public void TowardTargetJustNow(Transform target)
    {
        transform.rotation = Quaternion.LookRotation(target.position - transform.position, Vector3.up);
    }

    protected float Distance2Pos(Vector3 pos1, Vector3 pos2)
    {
        // Vector3 is a struct, so zeroing y alters only these copies; for example, (0, 5, 0) and
        // (3, 0, 4) come out 5 apart.
        pos1.y = pos2.y = 0f;
        return Vector3.Distance(pos1, pos2);
    }

    public void ApplyDamage(bool bHitHead)
    {
        // Hits on a dead role are ignored, so neither the counters nor the state change after
        // death.
        if (roleState != RoleState.Die)
        {
            PlayerRManager.player.shoothited += 1;
            hitedCount++;
            if (!CanSeeTarget(towardPlayer))
            {
                TowardTargetJustNow(towardPlayer);
            }
            // Fighting is set before Killed runs, so the hook sees the fighting state and the
            // fresh destination.
            ChangeRoleState(RoleState.Fighting);
            Killed(bHitHead);
        }
    }

    protected virtual void Killed(bool bHitHead)
    {
    }

    protected void RoleDIe()
    {
        // The reward depends on how many hits the role took. The same amount goes to the match
        // total and to the player's coins before it is displayed.
        int coins = NumericalZombieModeManager.rewardCoins(hitedCount);
        GameManagerR.rewardCoins += coins;
        PlayerRManager.player.coins += coins;
        QDT.qdt.ShowCoins(coins);
    }

    public void SetPlayerObj(Transform pobj)
    {
        playerObj = pobj;
    }

    public void SetTowardPlayer(Transform tobj)
    {
        towardPlayer = tobj;
    }

    public void SetDestination(Vector3 dvec)
    {
        destination = dvec;
    }

    public void SetAttackTimeInterval(float att)
    {
        attackTimeInterval = att;
    }

    public void SetAttackforce(float af)
    {
        attackforce = af;
    }

    public void SetRoleAi(float ra)
    {
        roleAi = ra;
    }

    /// <summary>
    /// Static, so this changes the tag for every role; it is used the next time playerObj is looked
    /// up.
    /// </summary>
    public void SetPlayerTag(string ptag)
    {
        playerTag = ptag;
    }

    public void SetTowardTag(string ttag)
    {
        towardTag = ttag;
    }

    public void SetHitPlayRandom(float hpr)
    {
        hitPlayRandom = hpr;
    }

    public void SetReachTargetDistance(float rtd)
    {
        REACHTARGETDISTANCE = rtd;
    }

    public float GetDefense()
    {
        return defense;
    }

    public void SetDefense(float df)
    {
        defense = df;
    }

    public void SetBlood(float blood)
    {
        this.blood = blood;
    }

    public void SetFullBlood(float fblood)
    {
        fullBlood = fblood;
    }

    public virtual void ReloadComplete()
    {
    }

    protected virtual void SeekHostageAi()
    {
    }

    protected virtual void NurseHostage()
    {
    }
}
