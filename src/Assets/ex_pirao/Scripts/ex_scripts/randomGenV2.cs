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
			if (this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				int num = Random.Range(0, 100);
				if (num < 50)
				{
					this.random = 0;
				}
				if (num >= 50 && num < 70)
				{
					this.random = Random.Range(1, 3);
				}
				if (num >= 70 && num < 90)
				{
					this.random = Random.Range(2, 4);
				}
				if (num >= 90)
				{
					this.random = Random.Range(4, 5);
				}
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject gameObject = Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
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
					GameObject gameObject2 = Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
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
					GameObject gameObject3 = Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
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
					GameObject gameObject4 = Object.Instantiate(this.objetos[this.random], this.sectA[a].GetComponent<Transform>().position, this.sectA[a].GetComponent<Transform>().rotation);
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
			if (this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				int num2 = Random.Range(0, 100);
				if (num2 < 50)
				{
					this.random = 0;
				}
				if (num2 >= 50 && num2 < 70)
				{
					this.random = Random.Range(1, 3);
				}
				if (num2 >= 70 && num2 < 90)
				{
					this.random = Random.Range(2, 4);
				}
				if (num2 >= 90)
				{
					this.random = Random.Range(4, 5);
				}
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject gameObject5 = Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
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
					GameObject gameObject6 = Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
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
					GameObject gameObject7 = Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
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
					GameObject gameObject8 = Object.Instantiate(this.objetos[this.random], this.sectB[j].GetComponent<Transform>().position, this.sectB[j].GetComponent<Transform>().rotation);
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
			if (this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				int num3 = Random.Range(0, 100);
				if (num3 < 50)
				{
					this.random = 0;
				}
				if (num3 >= 50 && num3 < 70)
				{
					this.random = Random.Range(1, 3);
				}
				if (num3 >= 70 && num3 < 90)
				{
					this.random = Random.Range(2, 4);
				}
				if (num3 >= 90)
				{
					this.random = Random.Range(4, 5);
				}
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject gameObject9 = Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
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
					GameObject gameObject10 = Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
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
					GameObject gameObject11 = Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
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
					GameObject gameObject12 = Object.Instantiate(this.objetos[this.random], this.sectC[l].GetComponent<Transform>().position, this.sectC[l].GetComponent<Transform>().rotation);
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
			if (this.manager.riqueza[this.manager.sectorActual] < 5)
			{
				int num4 = Random.Range(0, 100);
				if (num4 < 50)
				{
					this.random = 0;
				}
				if (num4 >= 50 && num4 < 70)
				{
					this.random = Random.Range(1, 3);
				}
				if (num4 >= 70 && num4 < 90)
				{
					this.random = Random.Range(2, 4);
				}
				if (num4 >= 90)
				{
					this.random = Random.Range(4, 5);
				}
				this.mat = Random.Range(0, 7);
				if (this.cants[this.mat] <= this.topesB[this.mat])
				{
					GameObject gameObject13 = Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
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
					GameObject gameObject14 = Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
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
					GameObject gameObject15 = Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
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
					GameObject gameObject16 = Object.Instantiate(this.objetos[this.random], this.sectD[n].GetComponent<Transform>().position, this.sectD[n].GetComponent<Transform>().rotation);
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
