using UnityEngine;

/// <summary>
/// A unit's moves: it walks in a straight line to its area's spawn point (MoveNextArea), to a picked
/// point (Move) or to its target, and hits the target in range on the calculator's attack period.
/// </summary>
public class AIController : MonoBehaviour
{
	public enum State { Wait, MoveNextArea, Ready, FindTarget, Move, Attack }

	public static float MoveSpeed = 4f;

	public State state = State.Wait;
	public Unit Target;
	Unit owner;
	Vector3 vMovePos;
	float fActTime;
	float fNextAttack;

	public void Init(Unit ut)
	{
		owner = ut;
	}

	/// <summary>The new state is acted on after fDelay seconds.</summary>
	public void ChangeState(State s, float fDelay = 0f)
	{
		state = s;
		fActTime = Time.time + fDelay;
		if (s == State.MoveNextArea)
		{
			// the area's point: from the spawn point, one NextMoveIndex step per area
			SpawnPoint sp = owner.gc.GetSpawnPoint(owner.spawnData.SpawnPointIndex);
			for (int i = owner.spawnData.AreaIndex; sp != null && i < owner.area; ++i)
				sp = owner.gc.GetSpawnPoint(sp.NextMoveIndex);
			vMovePos = sp != null ? sp.transform.position : owner.tr.position;
		}
	}

	public bool IsCanSelect()
	{
		return !owner.isDied && owner.isSpawn;
	}

	public void Hunt(Unit target, bool bForce)
	{
		if (target == null || target.isDied)
			return;
		Target = target;
		ChangeState(State.Attack);
	}

	public void MoveTo(Vector3 pos, bool bForce)
	{
		vMovePos = pos;
		ChangeState(State.Move);
	}

	void Update()
	{
		if (owner == null || owner.isDied || Time.time < fActTime)
			return;
		switch (state)
		{
			case State.Wait:
				if (owner.gc.battleState == GameController.BattleState.BattleBegin && owner.gc.IsExistEnemy(owner))
					state = State.FindTarget;
				break;
			case State.MoveNextArea:
				if (Step(vMovePos, 0.1f))
				{
					state = State.Wait;
					// arrived at the area's trigger
					if (owner.gc.currentTrigger != null && owner.gc.currentTrigger.bCheckStart && owner.GetTeamIndex() == 0)
						++owner.gc.currentTrigger.UnitCount;
				}
				break;
			case State.Ready:
				state = State.FindTarget;
				break;
			case State.FindTarget:
				Target = owner.gc.FindBestTarget(owner);
				state = Target != null ? State.Attack : State.Wait;
				break;
			case State.Move:
				if (Step(vMovePos, 0.1f))
					state = State.FindTarget;
				break;
			case State.Attack:
				if (Target == null || Target.isDied)
				{
					state = State.FindTarget;
					break;
				}
				if (!Step(Target.tr.position, owner.res_Creature.Range))
					break;
				if (Time.time >= fNextAttack)
				{
					ICalculateGame calc = CalculateGameManager.instance.GetCalculateGame();
					calc.Attack(owner, Target, null, 1f);
					fNextAttack = Time.time + calc.GetAttackSpeed(owner);
				}
				break;
		}
	}

	/// <summary>One frame's walk toward pos; true once within fRange of it.</summary>
	bool Step(Vector3 pos, float fRange)
	{
		Vector3 v = pos - owner.tr.position;
		v.y = 0f;
		float fDist = v.magnitude;
		if (fDist <= fRange + 0.01f)
			return true;
		owner.tr.position += v.normalized * Mathf.Min(fDist - fRange, MoveSpeed * Time.deltaTime);
		return false;
	}
}
