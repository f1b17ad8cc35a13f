using System;

namespace LowLevelGraphics.Filter
{
	/// <summary>
	/// Full multigrid solver for the 2D model elliptic problem on square grids of size 2^m+1, with
	/// arrays indexed from 1.
	/// </summary>
	public sealed class MultigridSolver
	{
		private const int NPRE = 1;
		private const int NPOST = 1;
		/*
		 * Maximum number of grid levels.
		*/
		private const int NGMAX = 15;
		
		public int getSize(int width, int height)
		{		
			// Example: 300x200 gives 2^ceil(log2 300) = 512, plus 2 = 514. mglin decrements this
			// to 513 = 2^9+1, and 1-based indices up to 513 need an array length of 514.
			return (int) (Math.Pow(2, Math.Ceiling(Math.Log(Math.Max(width, height), 2))) + 2);
		}
		
		public void mglin(double[,] u, int n, int ncycle)
		{
			// n arrives as the array length. Index 0 is unused, so the grid size is one less.
			n--;
			int j, jcycle, jj, jpost, jpre, nf, ngrid, h;
			double[][,] irho = new double[NGMAX + 1][,], ires = new double[NGMAX + 1][,], iru = new double[NGMAX + 1][,], iu = new double[NGMAX + 1][,];
			/*
			 * Full Multigrid Algorithm for solution of linear elliptic equation, here the model
			 * problem (1.0). On input u contains the right-hand side f, which is not
			 * altered. The 
			 * dimension of the problem is nxn, where n= 2**m + 1 for some int m. This allows log2(m)
			 * grid levels, with the coarsest grid (number 1) having only one interior point. The
			 * depth of the V-cycle is controlled by ncycle In this implementation ncycle is the
			 * number of cycles at each level.
			 */
			
			/*
			 * compute number of coarse grids, minimum grid is three. Note we are counting from 0
			*/
			int count = 0;
			h = n;
			// count ends as floor(log2 n). For n = 513 it is 9.
			while ((h = h >> 1) != 0)
				count++;
			// Sizes that are not 2^count+1, and grids deeper than NGMAX, return with u untouched.
			if (n != (1+(1<<count))) // (1<<count) is 2 to the power count
				return;
			if (count > NGMAX)
				return;
			// h is the next coarser size: 513 gives 257, which is stored at index count-1.
			h = n / 2 + 1;
			ngrid = count - 1;
			/*
			 * To associate a fine grid array with each coarse grid
			 * we simply allocate the coarse grid arrays first.
			 * This get around the memory management problem of reusing the u vector.
			 */
			
			irho[ngrid] = new double[(int) (h+1), (int) (h+1)];	/*allocate Double array*/
			rstrct(irho[ngrid], u, (int) h);
			
			// Each halving moves down one index, so the 3x3 grid ends at index 1. For 513 the
			// sizes are 257, 129, 65, 33, 17, 9, 5, 3.
			while (h > 3) //Cascaded restrictions
			{
				h = h / 2 + 1;
				irho[--ngrid] = new double[(int) (h+1), (int) (h+1)];
				rstrct(irho[ngrid], irho[ngrid+1], (int) h);
			} 
			
			/*
			 * Construct coarsest grid approximation for u and solve.
			*/
			h = 3;
			iu[1] = new double[(int) (h+1), (int) (h+1)];	/*allocate Double array*/
			ires[1] = new double[(int) (h+1), (int) (h+1)];	/*allocate Double array*/
			// The coarsest right-hand side is used only here, so it is released straight after.
			slvsml(iu[1], irho[1]);
			irho[1] = null;	/* Deallocate coarsest rho*/
		
		
			/* set up loop for upward stage
			 * jj is fine grid and j is the coarse grid index
			 * the first coarse grid is 3x3 and the fine is 5x5.
			 * the second coarse grid is 5x5 and the fine is 9x9.
			 * for a (2**count + 1)x(2**cout + 1) we want the finest grid to be count-1.
			 * So on input ngrid = count, and j =1
			*/
			ngrid = count;
			// Each level starts from the interpolated solution of the level below, then runs
			// ncycle V-cycles down to 3x3 and back up.
			for (j = 2; j <= ngrid ; j++)
			{
				//fine grid is 2 * coarse grid - 1.
				h = 2 * h - 1;
				iu[j] = new double[(int) (h+1), (int) (h+1)];
				ires[j] = new double[(int) (h+1), (int) (h+1)];
				iru[j] = new double[(int) (h+1), (int) (h+1)];

				// interpolate u
				interp(iu[j], iu[j - 1], (int) h);
				
				// compute rhs for solve on this grid
				copy(ires[j],(j != ngrid)?irho[j]:u, (int) h);
				
				for (jcycle = 1; jcycle <= ncycle; jcycle++)
				{
					//sweep back down grids again
					nf = h;
					for (jj = j; jj >= 2; jj--)
					{
						//pre and post smoothing
						for (jpre = 1; jpre <= NPRE; jpre++)//we only going through this once, fixed iteration (1), paper suggest that 2 is optimal
							relax(iu[jj], ires[jj], (int) nf);
						resid(iru[jj], iu[jj], ires[jj],(int) nf);
						
						nf = (nf / 2 + 1);
						rstrct(ires[jj - 1], iru[jj], nf);
						// The coarse correction starts from zero before it is relaxed on the next
						// level down.
						fill0(iu[jj-1], (int) nf);
					}
					
					//solve at bottom
					slvsml(iu[1], ires[1]);
					
					//sweep up grids again
					nf = 3;				// start at coarsest grid
					for (jj = 2; jj <= j; jj++)
					{
						nf = 2 * nf - 1;
						// iru serves as scratch space for the interpolated correction here.
						addint(iu[jj], iu[jj - 1], iru[jj], nf);
						for (jpost = 1; jpost <= NPOST; jpost++)
							relax(iu[jj], ires[jj], (int) nf);
					}
				}
			}
			
			// The solution replaces the right-hand side that u held on input.
			copy(u, iu[ngrid], n);			
			/* deallocate Rho grids */
			h = n;
			for (j = count; j >= 2; j--, h = (h / 2 + 1))
			{
				iru[j] = null;
				ires[j] = null;
				iu[j] = null;
				if (j != count)
					irho[j] = null;
			}
			ires[1] = null;
			iu[1] = null;
		}//end of function mglin
		
		/// <summary>
		/// Interior points take 1/2 of the centre and 1/8 of each of the four neighbours. Edge rows
		/// and columns copy every second fine point, and nf = 2*nc-1 is the fine size.
		/// </summary>
		private void rstrct(double[,] uc, double[,] uf, int nc)
		/*
		 * Half-weighted retriction. nc is the coarse grid dimension. The fine grid solution is input in uf, the
		 * coase grid solution is returned in uc.
		 */
		{
			int nf = 2 * nc - 1;

			for (int jf = 3, jc = 2; jc < nc; jc++, jf += 2)	// interior points only
				for (int ic = 2, iif = 3; ic < nc; ic++, iif += 2)
					uc[ic,jc] = 0.5 * uf[iif,jf] + 0.125 * (uf[iif + 1,jf] + uf[iif - 1,jf] + uf[iif,jf + 1] + uf[iif,jf - 1]);

			//do the edges
			for (int jc=1, jf=1; jc <= nc; jc++, jf += 2)
			{
				uc[jc,1] = uf[jf,1];
				uc[jc,nc] = uf[jf,nf];
			}
			 
			//do the flanks
			for (int jc=1, jf=1; jc <= nc; jc++, jf += 2)
			{
				uc[1,jc] = uf[1,jf];
				uc[nc,jc] = uf[nf,jf];
			}
		}//end of rstrct
		
		/// <summary>
		/// nc must equal nf/2+1. For example, nf = 9 pairs with nc = 5.
		/// </summary>
		void interp(double[,] uf, double[,] uc, int nf)
		{
			/*
			 * Bilinear interpolation, fill in uf indcides [1:nf][1:nf] from uc indices [1:nc][1:nc] where nf=2*nc-1, 
			*/
			int ic, ii, jf, jc, nc;
			
			nc = nf / 2 + 1;
			for (jc = 1, jf = 1; jc <= nc; jc++, jf += 2)//do common points
				for (ic = 1; ic <= nc; ic++)
					uf[ic * 2 - 1, jf] = uc[ic, jc];
		
			for(jf = 1; jf <= nf; jf += 2)//interpolate vertically
				for (ic = 2; ic < nf; ic += 2)
					uf[ic, jf] = 0.5 * (uf[ic + 1, jf] + uf[ic - 1, jf]);
			
			// The odd columns are already complete, so each even column averages its two
			// neighbours.
			for(ii = 2; ii < nf; ii += 2)//interpolate horizontally
				for(jf = 1; jf <= nf; jf++) 
					uf[jf, ii] = 0.5 * (uf[jf, ii + 1] + uf[jf, ii - 1]);
		}//end of interp
		
		private void addint(double[,] uf, double[,] uc, double[,] res, int nf)
		/*
		 *  Add interpolation of coarse grid to fine grid.
		 *  Fill in res[1:nf][1:nf] of the fine full approximation grid from uc[1:nc][1:nc], where nf = 2 * nc - 1
		 */
		{
			interp(res,uc,nf);
			for (int jf = 1; jf <= nf; jf++)
				for (int iif = 1; iif <= nf; iif++)
					uf[iif, jf] += res[iif, jf];
		}
		
		/// <summary>
		/// On 3x3 only the centre is unknown. With h = 0.5 and a zero boundary, the centre is
		/// -rhs/16.
		/// </summary>
		private void slvsml(double[,] u, double[,] rhs)
		{	
			/* 
			 * Solve coarse, size 3x3, grid problem exactly, return correction in u
			 * rsh input right hand sides for a coarsest grid size 3.
			 * u is zero on the corners, do here simply because it makes residual calculation easier, since that is missing
			 * a correction.
			 */
			
			double h = 0.5;
		
			fill0(u, 3);	/* assume u zero on courses grid */
			
			// solve for the center
			u[2,2] = -h * h * rhs[2,2] / 4;
		}//end of solsml
		
		private void relax(double[,] u, double[,] rhs, int n)
		{
			/*
			 * Red-Black Gauss-Seidel relaxation for model problem, great serial efficiency, not so parallel.
			 * without overrelaxation. as per instructions
			 * Input is initial guess u[1:n][1:n], rhs, norhs(rhs), output is updated solution u after half steps.
			 * size of h for boundary is 1/(n-1)
			 */
			
			int jsw = 1;
			
			// This is the spacing on the unit square. For example, 9 points give 1/8.
			double h = 1.0 / (n-1);	//current grid size
			double h2 = h * h;	//squared
			
			// There are two half-sweeps, red then black, and the starting column alternates from
			// row to row.
			for (int ipass = 1; ipass <= NPRE + NPOST; ipass++, jsw = 3 - jsw)//number of half-steps
			{
				int nxjsw = jsw;
				for (int jy = 2; jy < n; jy++, nxjsw = 3 - nxjsw)
				{
					for (int jx = nxjsw + 1; jx < n; jx += 2)
						u[jx, jy] = 0.25 * (u[jx + 1, jy] + u[jx - 1, jy] + u[jx, jy + 1] + u[jx, jy - 1] - h2 * rhs[jx, jy]);
				}
			}
		}
	
		private void resid(double[,] res, double[,] u, double[,] rhs, int n)
		{	
			/* 
			 * find the residual, residual of u[1:n][1:n], rhs[1:n][1:n], output res[]
			 * n is the current grid size
			 */
			int i, j;
			double h = 1.0 / (n - 1);
			double h2i = 1 / (h * h);	/* h squared inverse */
			
			// Specific for this form of the five point operator,
			for (j = 2; j < n; j++)					/* interior rows only, */
				for (i = 2; i < n; i++)			/* interor columns only, */
					res[i,j] = -h2i * (u[i + 1,j] + u[i - 1,j] + u[i,j + 1] + u[i,j - 1] - 4.0 * u[i,j]) + rhs[i,j];
		
			// Boundary residuals are forced to zero because the boundary values are fixed.
			for (i = 1; i <= n; i++)
				res[i,1] = res[i,n] = res[n,i] = res[1,i] = 0;	//boundary == 0
		}//end of restid
		
		private void copy(double[,] aout, double[,] ain, int n)
		/* 
		 * copies ain[1:n][1:n] into aout[1:n][1:n]
		*/
		{
			for (int j = 1; j <= n; j++)
			{
				for (int i = 1; i <= n; i++)
					aout[i,j] = ain[i,j];
			}
		}//end copy
		
		private void fill0(double[,] u, int n)
		/*fills the matrix u[1:n][1:n] with 0
		*/
		{
			int i, j;
			for (j = 1; j <= n; j++)
				for (i = 1; i <= n; i++)
					u[i,j] = 0;
		}//end of fill0
	}
}
