/*
 * Decides and scores the outcome of one spin on a nine-cell board, using static shared state.
 * Get_Roll_Fin fills Roll_Fin with a symbol index (0 to 8) for each cell. Usually it draws from
 * FinList_M1 by weight, and the NoWin_Cnt and NowPlay_Cnt counters can force certain outcomes;
 * rarely, every cell gets the same symbol. It then calls Check_Line, Check_RollNum and
 * Get_WinScore in that order. Check_Line resets and marks line wins, Check_RollNum adds
 * count-based wins and leaves merged counts in Roll_Num, and Get_WinScore turns both into WinScore
 * using the bet it takes from SpinArr.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class S8_Data : MonoBehaviour
{
    [NonSerialized()]
    public static int TotalBet;
    [NonSerialized()]
    public static int NowTotalBet;
    [NonSerialized()]
    public static long MyCredit = 10000;

    [NonSerialized()]
    public static long WinScore = 0;

    [NonSerialized()]
    public static Sprite[] Roll_Tx;
    [NonSerialized()]
    public static object Conpare_OK = null;
    [NonSerialized()]
    public static int JP_Score = 1000;
    [NonSerialized()]
    public static int OneBet = 80;
    [NonSerialized()]
    public static int BetMax = 2560;

    [NonSerialized()]
    public static long BigWinScore = 0;
    [NonSerialized()]
    public static bool IsSoundOff;

    [NonSerialized()]
    public static bool IsBigWin;
    [NonSerialized()]
    public static int NoWin_Cnt;
    [NonSerialized()]
    public static int NowPlay_Cnt;
    [NonSerialized()]
    public static int[] Roll_Fin = new int[9];
    [NonSerialized()]
    public static int[] Roll_Win = new int[9];

    [NonSerialized()]
    public static int[] Roll_WinAny7 = new int[9];
    [NonSerialized()]
    public static int[] LineWin = new int[10];
    [NonSerialized()]
    public static int[] LineWinType = new int[10];

    [NonSerialized()]
    public static Array CoinBoxWin = new Array();
    /// <summary>
    /// Queue of total bets; Get_WinScore takes and removes the front entry each spin, so one entry
    /// must be queued before every Get_Roll_Fin call.
    /// </summary>
    [NonSerialized()]
    public static Array SpinArr = new Array();
    /// <summary>
    /// Pay per winning line, indexed by LineWinType: symbol 0 to 8, or 9 for a mixed 7/8 line;
    /// index 9 also pays the board where all nine symbols differ.
    /// </summary>
    [NonSerialized()]
    public static int[] Rate_Line = {10, 14, 16, 20, 30, 50, 100, 300, 1000, 200};

    /// <summary>
    /// Count pays for symbols 0 to 7, indexed by count minus 3, so seven entries cover counts 3 to
    /// 9; rows 0 to 3 are only read from count 4 upward, e.g. four of symbol 0 reads index 1, which
    /// is 4.
    /// </summary>
    [NonSerialized()]
    public static Array Rate_Type = new Array(new object[]{new[]
    {
        0, 
        4, 
        10, 
        50, 
        300, 
        2000, 
        10000
    }, new[]
    {
        0, 
        5, 
        20, 
        100, 
        600, 
        4000, 
        20000
    }, new[]
    {
        0, 
        7, 
        30, 
        150, 
        900, 
        6000, 
        30000
    }, new[]
    {
        0, 
        10, 
        40, 
        200, 
        1200, 
        8000, 
        40000
    }, new[]
    {
        4, 
        10, 
        50, 
        250, 
        1500, 
        10000, 
        50000
    }, new[]
    {
        5, 
        20, 
        100, 
        500, 
        3000, 
        20000, 
        60000
    }, new[]
    {
        7, 
        40, 
        200, 
        1000, 
        6000, 
        30000, 
        70000
    }, new[]
    {
        12, 
        80, 
        400, 
        2000, 
        12000, 
        50000, 
        100000
    }});

    [NonSerialized()]
    public static Array FinList_M1 = new Array(new object[]{0, 0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 0, 0, 0, 4, 4, 4, 5, 5, 6, 6, 7, 7, 0, 8, 0, 0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 0, 0, 0, 4, 4, 4, 5, 5, 6, 6, 7, 7, 8});
    [NonSerialized()]
    public static Array FinList_M77 = new Array(new object[]{
        0, 
        1, 
        2, 
        3, 
        4, 
        5, 
        6, 
        7, 
        8, 
        8, 
        1, 
        1, 
        2, 
        2, 
        3, 
        3
    });

    [NonSerialized()]
    public static int[] Roll_Num = new int[9];
    /// <summary>
    /// Eight lines of three cell indices; with cells numbered row by row, these are the middle, top
    /// and bottom rows, then two diagonals, then three columns.
    /// </summary>
    [NonSerialized()]
    public static Array LineData = new Array(new object[]{new[]
    {
        3, 
        4, 
        5
    }, new[]
    {
        0, 
        1, 
        2
    }, new[]
    {
        6, 
        7, 
        8
    }, new[]
    {
        0, 
        4, 
        8
    }, new[]
    {
        6, 
        4, 
        2
    }, new[]
    {
        0, 
        3, 
        6
    }, new[]
    {
        1, 
        4, 
        7
    }, new[]
    {
        2, 
        5, 
        8
    }});
    /// <summary>
    /// Spins until the next forced all-different board; the first threshold is 5 to 9 and later
    /// ones are 20 to 59, since the int upper bound of Range is exclusive.
    /// </summary>
    [NonSerialized()]
    public static int Next_9Type_Cnt = UnityEngine.Random.Range(5, 10);
    /// <summary>
    /// One label per Rate_Line index.
    /// </summary>
    [NonSerialized()]
    public static string[] LineName = new string[]{"荔枝", "橘子", "葡萄", "西瓜", "銅鐘", "星星", "BAR", "紅7", "藍7", "ANY 7"};

    public static void Get_WinScore()
    {
        // Consumes the bet for this spin; unitBet splits it into eighths, so a bet of 800 gives
        // 100.
        S8_Data.NowTotalBet = (int) S8_Data.SpinArr[0];
        S8_Data.SpinArr.RemoveAt(0);
        int unitBet = S8_Data.NowTotalBet / 8;
        int[] rates = null;
        S8_Data.IsBigWin = false;
        S8_Data.WinScore = 0;
        // Pays the symbol counts left by Check_RollNum. Symbols 4 to 7 pay from three cells and 0
        // to 3 from four; e.g. three 5s read Rate_Type[5][0] = 5, so 500 at a unitBet of 100. More
        // than six of one symbol flags a big win.
        for (int i = 0; i < 8; i++)
        {
            if (S8_Data.Roll_Num[i] == 3 && i > 3)
            {
                rates = S8_Data.Rate_Type[i] as int[];
                S8_Data.WinScore = S8_Data.WinScore + rates[S8_Data.Roll_Num[i] - 3] * unitBet;
            }

            else if (S8_Data.Roll_Num[i] > 3)
            {
                rates = S8_Data.Rate_Type[i] as int[];
                S8_Data.WinScore = S8_Data.WinScore + rates[S8_Data.Roll_Num[i] - 3] * unitBet;
                if (S8_Data.Roll_Num[i] > 6)
                {
                    S8_Data.IsBigWin = true;
                }
            }
        }

        // Adds each line win marked by Check_Line, so a cell can pay in a count win and a line win
        // at once.
        for (int i = 0; i < 8; i++)
        {
            if (S8_Data.LineWin[i] > 0)
            {
                S8_Data.WinScore = S8_Data.WinScore + S8_Data.Rate_Line[S8_Data.LineWinType[i]] * unitBet;
            }
        }

        // Recounts without merging 8 into 7, so nine counts of one mean all nine symbols differ;
        // that pays Rate_Line[9] and lights every cell.
        S8_Data.Roll_Num = new int[9];
        for (int i = 0; i < 9; i++)
        {
            S8_Data.Roll_Num[S8_Data.Roll_Fin[i]] = S8_Data.Roll_Num[S8_Data.Roll_Fin[i]] + 1;
        }

        int distinctCount = 0;
        for (int i = 0; i < 9; i++)
        {
            if (S8_Data.Roll_Num[i] == 1)
            {
                distinctCount = distinctCount + 1;
            }
        }

        if (distinctCount == 9)
        {
            S8_Data.WinScore = S8_Data.WinScore + S8_Data.Rate_Line[9] * unitBet;
            S8_Data.IsBigWin = true;
            for (int i = 0; i < 9; i++)
            {
                S8_Data.Roll_Win[i] = 1;
            }
        }
    }

    public static void Get_Normal_Fin(Array FinList)
    {
        // Each cell draws independently; the int upper bound of Range is exclusive, so every list
        // index can be chosen.
        for (int i = 0; i < 9; i++)
        {
            S8_Data.Roll_Fin[i] = (int) FinList[UnityEngine.Random.Range(0, FinList.length)];
        }
    }

    public static void Get_All_Fin(int type)
    {
        // Values of 10 or more leave Roll_Fin unchanged.
        if (type < 10)
        {
            for (int i = 0; i < 9; i++)
            {
                S8_Data.Roll_Fin[i] = type;
            }
        }
    }

    public static void Get_9Roll_Fin()
    {
        // Starts at a random symbol and counts up with wraparound, e.g. a start of 7 gives 7, 8,
        // 0, 1 ... 6, so every symbol appears once and Get_WinScore pays the all-different bonus.
        int symbol = UnityEngine.Random.Range(0, 9);
        for (int i = 0; i < 9; i++)
        {
            S8_Data.Roll_Fin[i] = symbol;
            symbol = symbol + 1;
            if (symbol == 9)
            {
                symbol = 0;
            }
        }
    }

    public static void Get_OneLine_Fin()
    {
        int line = UnityEngine.Random.Range(0, 8);
        int[] cells = S8_Data.LineData[line] as int[];
        S8_Data.Roll_Fin[cells[0]] = S8_Data.Roll_Fin[line];
        S8_Data.Roll_Fin[cells[1]] = S8_Data.Roll_Fin[line];
        S8_Data.Roll_Fin[cells[2]] = S8_Data.Roll_Fin[line];
    }

    public static void Get_Roll_Fin()
    {
        bool isAllFin = false;
        int symbol;
        // Three in 1000 spins fill the whole board with one symbol: 0 to 5 in 96 of 100 such
        // cases, otherwise 6 to 8.
        if (UnityEngine.Random.Range(0, 1000) <= 2)
        {
            if (UnityEngine.Random.Range(0, 100) <= 95)
            {
                symbol = UnityEngine.Random.Range(0, 6);
            }

            else
            {
                symbol = UnityEngine.Random.Range(6, 9);
            }

            S8_Data.Get_All_Fin(symbol);
            isAllFin = true;
        }

        if (!isAllFin)
        {
            S8_Data.Get_Normal_Fin(S8_Data.FinList_M1);
            // From the fifth spin in a row without a win, a line win is forced.
            if (S8_Data.NoWin_Cnt > 4)
            {
                S8_Data.Get_OneLine_Fin();
            }

            // Runs after the forced line, so on the threshold spin the all-different board
            // replaces it.
            if (S8_Data.NowPlay_Cnt >= S8_Data.Next_9Type_Cnt)
            {
                S8_Data.NowPlay_Cnt = 0;
                S8_Data.Get_9Roll_Fin();
                S8_Data.Next_9Type_Cnt = UnityEngine.Random.Range(20, 60);
            }
        }

        // Check_Line must run first because it clears Roll_Win, and Check_RollNum must run before
        // Get_WinScore because the score reads the counts it leaves.
        S8_Data.Check_Line();
        S8_Data.Check_RollNum();
        S8_Data.Get_WinScore();
        if (S8_Data.WinScore > 0)
        {
            S8_Data.NoWin_Cnt = 0;
        }

        else
        {
            S8_Data.NoWin_Cnt = S8_Data.NoWin_Cnt + 1;
        }

        S8_Data.NowPlay_Cnt = S8_Data.NowPlay_Cnt + 1;
    }

    public static void Set_Roll_Win(int type)
    {
        for (int i = 0; i < 9; i++)
        {
            if (S8_Data.Roll_Fin[i] == type)
            {
                S8_Data.Roll_Win[i] = 1;
            }
        }
    }

    public static void Check_RollNum()
    {
        S8_Data.Roll_Num = new int[9];
        for (int i = 0; i < 9; i++)
        {
            S8_Data.Roll_Num[S8_Data.Roll_Fin[i]] = S8_Data.Roll_Num[S8_Data.Roll_Fin[i]] + 1;
        }

        // Folds the 8s into 7 so any mix of the two pays as one symbol; marking symbol 7 also
        // marks the cells holding 8.
        S8_Data.Roll_Num[7] = S8_Data.Roll_Num[7] + S8_Data.Roll_Num[8];
        for (int i = 0; i < 8; i++)
        {
            if (S8_Data.Roll_Num[i] == 3 && i > 3)
            {
                S8_Data.Set_Roll_Win(i);
                if (i == 7)
                {
                    S8_Data.Set_Roll_Win(i + 1);
                }
            }

            else if (S8_Data.Roll_Num[i] > 3)
            {
                S8_Data.Set_Roll_Win(i);
                if (i == 7)
                {
                    S8_Data.Set_Roll_Win(i + 1);
                }
            }
        }
    }

    public static void Check_Line()
    {
        // Clears the previous spin's results; Check_RollNum then adds its wins to Roll_Win.
        S8_Data.LineWin = new int[10];
        S8_Data.LineWinType = new int[10];
        S8_Data.Roll_Win = new int[9];
        for (int i = 0; i < 8; i++)
        {
            int[] cells = S8_Data.LineData[i] as int[];
            // Three equal symbols record that symbol as the line type; a line holding only 7s and
            // 8s, but not all equal, records type 9.
            if (S8_Data.Roll_Fin[cells[0]] == S8_Data.Roll_Fin[cells[1]] && S8_Data.Roll_Fin[cells[1]] == S8_Data.Roll_Fin[cells[2]])
            {
                S8_Data.LineWin[i] = 1;
                S8_Data.LineWinType[i] = S8_Data.Roll_Fin[cells[0]];
                S8_Data.Roll_Win[cells[0]] = 1;
                S8_Data.Roll_Win[cells[1]] = 1;
                S8_Data.Roll_Win[cells[2]] = 1;
            }

            else if ((S8_Data.Roll_Fin[cells[0]] == 7 || S8_Data.Roll_Fin[cells[0]] == 8) && (S8_Data.Roll_Fin[cells[1]] == 7 || S8_Data.Roll_Fin[cells[1]] == 8) && (S8_Data.Roll_Fin[cells[2]] == 7 || S8_Data.Roll_Fin[cells[2]] == 8))
            {
                S8_Data.LineWin[i] = 1;
                S8_Data.LineWinType[i] = 9;
                S8_Data.Roll_Win[cells[0]] = 1;
                S8_Data.Roll_Win[cells[1]] = 1;
                S8_Data.Roll_Win[cells[2]] = 1;
            }
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
