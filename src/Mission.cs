/// <summary>
/// Serializable data record for one mission, built through six constructors that each take a
/// mission type, a gold reward kept in rg and display text kept in dt, plus whichever target,
/// count, enemy type, findables or decor items that shape of mission uses. Every constructor sets
/// rc to 0, a to false and d to true; fields a constructor leaves unassigned keep their defaults,
/// so mt, et, fi, pi or di may be zero or null.
/// </summary>
[System.Serializable]
public class Mission
{
    public MissionType mty;

    public MissionTarget mt;

    public int c;

    public EnemyType et;

    public int rg;
    public float rc;
    public bool a;
    public string dt;

    /// <summary>
    /// fi and pi are parallel arrays of length c, filled only by the findables constructor and null
    /// otherwise.
    /// </summary>
    public int[] fi;
    public int[] pi;

    public bool d;
    public string[] di;

    public Mission(MissionType _missiontype, MissionTarget _missiontarget, int _targetcount, EnemyType _eatable, int _goldreward, string displytext)
    {
        mty = _missiontype;
        mt = _missiontarget;
        c = _targetcount;
        et = _eatable;
        rg = _goldreward;
        rc = 0;
        a = false;
        dt = displytext;
        d = true;
        di = null;
    }

    public Mission(MissionType _missiontype, int _targetcount, EnemyType _eatable, int _goldreward, string displytext)
    {
        mty = _missiontype;
        c = _targetcount;
        et = _eatable;
        rg = _goldreward;
        rc = 0;
        a = false;
        dt = displytext;
        d = true;
        di = null;
    }

    public Mission(MissionType _missiontype, int _targetcount, int _goldreward, string displytext)
    {
        mty = _missiontype;

        c = _targetcount;

        rg = _goldreward;
        rc = 0;
        a = false;
        dt = displytext;
        d = true;
        di = null;
    }

    /// <summary>
    /// c comes from findables.Length, so prefabindex needs at least that many entries or the loop
    /// throws IndexOutOfRangeException; for three findables c is 3 and fi[0..2] hold their enum
    /// values as ints.
    /// </summary>
    public Mission(MissionType _missiontype, MissionFindables[] findables, int[] prefabindex, int _goldreward, string displytext)
    {
        mty = _missiontype;
        rg = _goldreward;

        c = findables.Length;

        rc = 0;
        a = false;
        dt = displytext;
        fi = new int[c];
        pi = new int[c];
        for (int i = 0; i < findables.Length; i++)
        {
            fi[i] = (int)findables[i];
            pi[i] = prefabindex[i];
        }
        d = true;
        di = null;
    }

    public Mission(MissionType _missiontype, EnemyType _eatables, int _targetcount, string[] DecorItem, int _goldreward, string displytext)
    {
        mty = _missiontype;
        rg = _goldreward;
        et = _eatables;
        c = _targetcount;

        rc = 0;
        a = false;
        dt = displytext;
        d = true;
        // Keeps the caller's array itself, so later changes to that array show through di.
        di = DecorItem;
    }

    public Mission(MissionType _missiontype, int _targetcount, string[] DecorItem, int _goldreward, string displytext)
    {
        mty = _missiontype;
        rg = _goldreward;
        c = _targetcount;

        rc = 0;
        a = false;
        dt = displytext;
        d = true;
        di = DecorItem;
    }
}
