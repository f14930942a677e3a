using System;
using System.Collections;
using System.Windows.Forms;

namespace LSATF
{
	public partial class LSystem
	{
		/// <summary>
		/// Does the rewriting with pointers over arrays of the structure rterm2 (unsafe code).
		/// Gives the same result as rewritingFast.
		/// </summary>
		private unsafe void rewritingUnsafe()
		{
			try
			{
				// Rule bodies by head symbol. The rules are taken last to first, so the first rule
				// whose head symbol matches wins, as in rewritingFast.
				rterm2[][] bodies = new rterm2[256][];
				for (int rr=lsrules.Count-1;rr>=0;rr--)
				{
					rterm[] looprule = (rterm[])lsrules[rr];
					bodies[looprule[0].a] = new rterm2[looprule.Length-2];
					for (int jj=2;jj<looprule.Length;jj++)
					{
						bodies[looprule[0].a][jj-2] = new rterm2(looprule[jj].a,looprule[jj].n);
					}
				}
				rterm2[] curr = new rterm2[start.Count];
				for (int j=0;j<curr.Length;j++)
				{
					curr[j] = new rterm2(((rterm)start[j]).a,((rterm)start[j]).n);
				}
				for (int i=1;i<=rloops;i++)
				{
					// The length of the next generation is counted first, so it is allocated once.
					long len = 0;
					for (int j=0;j<curr.Length;j++)
					{
						len += (bodies[curr[j].a]==null) ? 1 : bodies[curr[j].a].Length;
					}
					rterm2[] next = new rterm2[len];
					fixed (rterm2* pc = curr, pn = next)
					{
						rterm2* w = pn;
						for (rterm2* c = pc;c<pc+curr.Length;c++)
						{
							rterm2[] body = bodies[c->a];
							if (body==null)
							{
								// A symbol that no rule heads stays as it is.
								*w++ = *c;
								continue;
							}
							for (int jj=0;jj<body.Length;jj++)
							{
								*w = body[jj];
								// Plain symbols are stamped with the iteration number, as in rewritingFast.
								if ((w->n==0)&&(w->a!=']')&&(w->a!='['))
								{
									w->n = (byte)i;
								}
								w++;
							}
						}
					}
					curr = next;
				}
				worky = new ArrayList(curr.Length);
				for (int j=0;j<curr.Length;j++)
				{
					worky.Add(new rterm(curr[j].a,curr[j].n));
				}
				OnFHand(new FHandArgs("rewriting"));
			}
			catch
			{
				// As in rewritingFast, a user stop shows no error box.
				if (!rewritestopped)
				{
					MessageBox.Show("Error in Rewriting...\nPlease Check rules and axiom and start again","Rewrite Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
				worky = new ArrayList();
				OnFHand(new FHandArgs("rewfailed"));
			}
		}
	}
}
