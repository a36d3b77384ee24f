/*
 * Fills four groups of spawn points with randomly chosen prefabs when the object starts, scaled by
 * the wealth value that the Player's manager holds for its current sector. Each spawn point gets
 * at most one roll: a prefab index and a material index from 0 to 6 are drawn. The prefab is
 * placed at that point only if the running per-material tally for the group has not passed the cap
 * for the wealth band. The tally in cants is zeroed between groups, so each group has its own
 * budget, while tope keeps counting across all four groups.
 */
using UnityEngine;
public class randomGenV2 : MonoBehaviour
{
	/// <summary>
	/// Looked up in Start rather than taken from the Inspector, so any value set here is replaced.
	/// </summary>
	public manager manager;
	/// <summary>
	/// Spawn point groups, filled in turn from A to D, each with its own per-material budget.
	/// </summary>
	public Transform[] sectA;
	public Transform[] sectB;
	public Transform[] sectC;
	public Transform[] sectD;
	/// <summary>
	/// Prefabs indexed by the rolled value. In the low-wealth band the roll reaches index 4, so at
	/// least five entries are needed, and every prefab other than index 0 must carry a multAst
	/// component.
	/// </summary>
	public GameObject[] objetos;
	/// <summary>
	/// Running per-material tally for the current group, indexed by mat (0 to 6).
	/// </summary>
	public int[] cants;
	/// <summary>
	/// Count of spawns per material over all four groups; it is never reset here.
	/// </summary>
	public int[] tope;
	/// <summary>
	/// Per-material caps for wealth below 5 (topesB), 5 to 6 (topesM) and above 6 up to 10
	/// (topesA); each array must hold at least seven entries.
	/// </summary>
	public int[] topesB;
	public int[] topesM;
	public int[] topesA;
	public int[] topesTDN;
	/// <summary>
	/// Last rolled prefab index, also used as the amount added to cants.
	/// </summary>
	public int random;
	/// <summary>
	/// Last rolled material index, 0 to 6.
	/// </summary>
	public int mat;
	public void Start()
	{
		// Needs an active object named Player with a manager component; otherwise this line or the
		// first wealth lookup throws.
		this.manager = GameObject.Find("Player").GetComponent<manager>();
		// The four wealth checks below cover disjoint ranges, so each spawn point gets at most one
		// roll; wealth above 10 spawns nothing.
		for (int a = 0; a < this.sectA.Length; a++)
		{
			if (this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				// Weighted roll: 0 to 49 gives prefab 0 (50%), 50 to 69 gives 1 or 2, 70 to 89
				// gives 2 or 3, and 90 to 99 gives 4 (10%), because Unity's integer Random.Range
				// excludes its upper bound.
				int aleat = Random.Range(0, 100);
				if (aleat < 50)
				{
					this.random = 0;
				}
				if (aleat >= 50 && aleat < 70)
				{
					this.random = Random.Range(1, 3);
				}
				if (aleat >= 70 && aleat < 90)
				{
					this.random = Random.Range(2, 4);
				}
				if (aleat >= 90)
				{
					this.random = Random.Range(4, 5);
				}
				// The material is drawn from 0 to 6 for the same reason, and it is drawn even when
				// prefab 0 will carry no material.
				this.mat = Random.Range(0, 7);
				// The cap is tested before adding, using <=, so a tally can overshoot: with
				// topesB[mat] = 4 and cants[mat] = 4, a rolled prefab 3 still spawns and the tally
				// becomes 7. A failed test leaves this point empty, with no retry.
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
					// Prefab 0 is treated as having no material, so its multAst is not touched.
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					// Adding the index rather than 1 means higher-index prefabs use up more of the
					// cap: prefab 2 costs two, and prefab 0 costs nothing.
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			// Middle wealth band: every prefab index is equally likely, including 0, and the
			// budget comes from topesM.
			if (this.manager.riqueza[this.manager.sectorActual] >= 5 && this.manager.riqueza[this.manager.sectorActual] <= 6)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesM[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			// The high band uses topesA; the block for wealth exactly 10 below repeats it with the
			// same caps.
			if (this.manager.riqueza[this.manager.sectorActual] > 6 && this.manager.riqueza[this.manager.sectorActual] < 10)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesA[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			if (this.manager.riqueza[this.manager.sectorActual] == 10)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesA[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
		}
		// Zeroing the tally here gives group B a fresh budget; tope is left as it is.
		for (int i = 0; i < this.cants.Length; i++)
		{
			this.cants[i] = 0;
		}
		// Group B repeats the group A logic, placing clones at the sectB points.
		for (int j = 0; j < this.sectB.Length; j++)
		{
			if (this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				int aleat = Random.Range(0, 100);
				if (aleat < 50)
				{
					this.random = 0;
				}
				if (aleat >= 50 && aleat < 70)
				{
					this.random = Random.Range(1, 3);
				}
				if (aleat >= 70 && aleat < 90)
				{
					this.random = Random.Range(2, 4);
				}
				if (aleat >= 90)
				{
					this.random = Random.Range(4, 5);
				}
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			if (this.manager.riqueza[this.manager.sectorActual] >= 5 && this.manager.riqueza[this.manager.sectorActual] <= 6)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesM[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			if (this.manager.riqueza[this.manager.sectorActual] > 6 && this.manager.riqueza[this.manager.sectorActual] < 10)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesA[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			if (this.manager.riqueza[this.manager.sectorActual] == 10)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesA[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
		}
		for (int k = 0; k < this.cants.Length; k++)
		{
			this.cants[k] = 0;
		}
		// Group C follows the same rules with a fresh budget.
		for (int l = 0; l < this.sectC.Length; l++)
		{
			if (this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				int aleat = Random.Range(0, 100);
				if (aleat < 50)
				{
					this.random = 0;
				}
				if (aleat >= 50 && aleat < 70)
				{
					this.random = Random.Range(1, 3);
				}
				if (aleat >= 70 && aleat < 90)
				{
					this.random = Random.Range(2, 4);
				}
				if (aleat >= 90)
				{
					this.random = Random.Range(4, 5);
				}
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			if (this.manager.riqueza[this.manager.sectorActual] >= 5 && this.manager.riqueza[this.manager.sectorActual] <= 6)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesM[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			if (this.manager.riqueza[this.manager.sectorActual] > 6 && this.manager.riqueza[this.manager.sectorActual] < 10)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesA[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			if (this.manager.riqueza[this.manager.sectorActual] == 10)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesA[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
		}
		for (int m = 0; m < this.cants.Length; m++)
		{
			this.cants[m] = 0;
		}
		// Group D is the last group; no reset follows it, so cants keeps D's tally afterwards.
		for (int n = 0; n < this.sectD.Length; n++)
		{
			if (this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				int aleat = Random.Range(0, 100);
				if (aleat < 50)
				{
					this.random = 0;
				}
				if (aleat >= 50 && aleat < 70)
				{
					this.random = Random.Range(1, 3);
				}
				if (aleat >= 70 && aleat < 90)
				{
					this.random = Random.Range(2, 4);
				}
				if (aleat >= 90)
				{
					this.random = Random.Range(4, 5);
				}
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			if (this.manager.riqueza[this.manager.sectorActual] >= 5 && this.manager.riqueza[this.manager.sectorActual] <= 6)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesM[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			if (this.manager.riqueza[this.manager.sectorActual] > 6 && this.manager.riqueza[this.manager.sectorActual] < 10)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesA[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
			if (this.manager.riqueza[this.manager.sectorActual] == 10)
			{
				this.random = Random.Range(0, this.objetos.Length);
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesA[this.mat])
				{
					GameObject clone = Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						clone.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
		}
	}
}
