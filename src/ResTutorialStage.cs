[System.Serializable]
public struct ResTutorialStage
{
    public enum eCondition
    {
	/// <summary>
	/// Title is fixed at 0 and the rest count up, so EndMap is 3.
	/// </summary>
	Title        = 0,
        Lobby,
        StartMap,
        EndMap,
    }

    public TutorialManager.eTutorial  step;       // 튜토리얼 스텝 
    public eCondition condition;        // 현재 수행되어야 할 튜토리얼 동작 타입
    public int        step_index;       // 튜토리얼 스텝을 구분하는 인덱스 (튜토리얼 스텝은 여러개의 동작 타입을 가질 수 있다. )
    public int        stage_index;      // 동작이 수행되야 할 스테이지.[StartMap][EndMap]
}
