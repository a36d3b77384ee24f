using UnityEngine;
public class randomGenV2 : MonoBehaviour
{
	public manager manager;
	public Transform[] sectA;
	public Transform[] sectB;
	public Transform[] sectC;
	public Transform[] sectD;
	public GameObject[] objetos;
	public int[] cants;
	public int[] tope;
	public int[] topesB;
	public int[] topesM;
	public int[] topesA;
	public int[] topesTDN;
	public int random;
	public int mat;
	public void Start()
	{
		this.manager = GameObject.Find("Player").GetComponent<manager>();
		for (int a = 0; a < this.sectA.Length; a++)
		{
			if ((int)this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				int num = Random.Range(0, 100);
				if ((float)num < 50f)
				{
					this.random = 0;
				}
				if ((float)num >= 50f && (float)num < 70f)
				{
					this.random = Random.Range(1, 3);
				}
				if ((float)num >= 70f && (float)num < 90f)
				{
					this.random = Random.Range(2, 4);
				}
				if ((float)num >= 90f)
				{
					this.random = Random.Range(4, 5);
				}
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject gameObject = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject2 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject2.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject3 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject3.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject4 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject4.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
		}
		for (int i = 0; i < this.cants.Length; i++)
		{
			this.cants[i] = 0;
		}
		for (int j = 0; j < this.sectB.Length; j++)
		{
			if ((int)this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				int num2 = Random.Range(0, 100);
				if ((float)num2 < 50f)
				{
					this.random = 0;
				}
				if ((float)num2 >= 50f && (float)num2 < 70f)
				{
					this.random = Random.Range(1, 3);
				}
				if ((float)num2 >= 70f && (float)num2 < 90f)
				{
					this.random = Random.Range(2, 4);
				}
				if ((float)num2 >= 90f)
				{
					this.random = Random.Range(4, 5);
				}
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject gameObject5 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject5.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject6 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject6.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject7 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject7.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject8 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject8.GetComponent<multAst>().mat = this.mat;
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
		for (int l = 0; l < this.sectC.Length; l++)
		{
			if ((int)this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				int num3 = Random.Range(0, 100);
				if ((float)num3 < 50f)
				{
					this.random = 0;
				}
				if ((float)num3 >= 50f && (float)num3 < 70f)
				{
					this.random = Random.Range(1, 3);
				}
				if ((float)num3 >= 70f && (float)num3 < 90f)
				{
					this.random = Random.Range(2, 4);
				}
				if ((float)num3 >= 90f)
				{
					this.random = Random.Range(4, 5);
				}
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject gameObject9 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject9.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject10 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject10.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject11 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject11.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject12 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject12.GetComponent<multAst>().mat = this.mat;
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
		for (int n = 0; n < this.sectD.Length; n++)
		{
			if ((int)this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				int num4 = Random.Range(0, 100);
				if ((float)num4 < 50f)
				{
					this.random = 0;
				}
				if ((float)num4 >= 50f && (float)num4 < 70f)
				{
					this.random = Random.Range(1, 3);
				}
				if ((float)num4 >= 70f && (float)num4 < 90f)
				{
					this.random = Random.Range(2, 4);
				}
				if ((float)num4 >= 90f)
				{
					this.random = Random.Range(4, 5);
				}
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject gameObject13 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject13.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject14 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject14.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject15 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject15.GetComponent<multAst>().mat = this.mat;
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
					GameObject gameObject16 = (GameObject)Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
					if (this.random != 0)
					{
						gameObject16.GetComponent<multAst>().mat = this.mat;
					}
					this.cants[this.mat] += this.random;
					this.tope[this.mat]++;
				}
			}
		}
	}
}
