/*
 * Provides value-type line segments: Line3D holds two Point3D ends and derives direction, length,
 * a perpendicular foot, axis projections and an extension, while Line2D holds four doubles and
 * does most of the planar work. Line3D reuses Line2D by projecting itself onto the XY, YZ and XZ
 * planes and calling Line2D.Contains. Inside Line2D, the coefficient array FanCen, the side test
 * Position, SinCos and Angle feed the distance, parallel, intersection, offset, extension and
 * sorting members. Each constructor calls RuntimeProtection.ModuleGuard.Initialize before
 * assigning fields. Apart from the StartPoint/EndPoint setters, methods return new values rather
 * than changing the instance, and OrderBy reorders the caller's list in place.
 */
#pragma warning disable IDE1006
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using StringResources;
using RuntimeProtection;

namespace Bamboo
{
	///<summary> 三次元線分 </summary>
	public struct Line3D
	{
		/// <summary>
		/// Start point; Vector, the projections and ExtendEnd all measure from SP toward EP.
		/// </summary>
		public Point3D SP;
		public Point3D EP;
		///<summary> 始点/２つの座標を使用 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line3D( Point3D spt , Point3D ept )
		{
            RuntimeProtection.ModuleGuard.Initialize();
            SP = spt;
			EP = ept;
		}

		///<summary> 始点/６つの座標を使用 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line3D( double x1 , double y1 , double z1 , double x2 , double y2 , double z2 )
        {
            RuntimeProtection.ModuleGuard.Initialize();
            //20191004
            SP = new Point3D( x1 , y1 , z1 );
			EP = new Point3D( x2 , y2 , z2 );
		}

		///<summary> 方向 </summary>
		public VECTOR3D Vector
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				// Direction runs from SP to EP, so it is the zero vector exactly when isZero
				// holds.
				return EP - SP;
			}
		}

		///<summary> 垂直端点 < 指定点 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Point3D LatelyPoint( Point3D pt )
		{
			var vc = Vector;
			var vc1 = pt - SP;
			// nl is the projection parameter: the scalar product of SP→pt with the direction over
			// the squared length. It is not clamped, so the foot may lie beyond either end, and
			// for a zero-length line the divisor is 0. Example: SP (0,0,0), EP (2,0,0), pt (3,5,0)
			// gives nl = 6/4 = 1.5 and the foot (3,0,0).
			double nl = (vc1 * vc) / (vc * vc);
			return new Point3D( SP.X + vc.X * nl , SP.Y + vc.Y * nl , SP.Z + vc.Z * nl );
		}

		///<summary> 線分の長さ </summary>
		public double Length
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return Vector.Length;
			}
		}

		///<summary> XY輪郭線 </summary>
		public Line2D ZLine
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				// Each projection is named for the axis it drops: ZLine keeps X and Y, XLine keeps
				// Y and Z, YLine keeps X and Z.
				return new Line2D( SP.X , SP.Y , EP.X , EP.Y );
			}
		}

		///<summary> YZ輪郭線 </summary>
		public Line2D XLine
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return new Line2D( SP.Y , SP.Z , EP.Y , EP.Z );
			}
		}

		///<summary> XZ輪郭線 </summary>
		public Line2D YLine
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return new Line2D( SP.X , SP.Z , EP.X , EP.Z );
			}
		}

		///<summary> 指定点位置判定 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public bool Contains( Point3D pt )
		{
			// A point passes only if it lies inside the bounding rectangle of all three
			// projections with zero margin; Line2D.Contains is a box test, so this checks the
			// segment's 3D bounding box rather than exact collinearity.
			var l = ZLine;
			if( l.Contains( new Point2D( pt.X , pt.Y , 0 ), 0 ) == false )
			{
				return false;
			}

			l = XLine;
			if( l.Contains( new Point2D( pt.Y , pt.Z , 0 ), 0 ) == false )
			{
				return false;
			}

			l = YLine;
			if( l.Contains( new Point2D( pt.X , pt.Z , 0 ), 0 ) == false )
			{
				return false;
			}

			return true;
		}

		///<summary> ２点が同じか </summary>
		public bool isZero
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return SP == EP;
			}
		}

		///<summary> 方向平行か判定 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public bool Parallel( Line3D lx )
		{
			// A zero-length line on either side counts as parallel, since it has no direction to
			// compare.
			if( isZero )
			{
				return true;
			}
			if( lx.isZero )
			{
				return true;
			}

			// The lines are reported parallel when the & of the two direction vectors is zero.
			var vc = Vector & lx.Vector;
			return vc.isZero;
		}

		///<summary> 直線延長 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line3D ExtendEnd( double v )
        {
            // With no direction to follow, a zero-length line is extended by v along +Z from SP.
            if ( isZero )
			{
				return new Line3D( SP , new Point3D( SP.X , SP.Y , SP.Z + v ) );
			}

			// A Matrax3x3 built from the direction transforms (0,0,v), and the result is added to
			// EP while SP stays fixed.
			var mt = new Matrax3x3( EP - SP );
			VECTOR3D vc = mt * new VECTOR3D( 0 , 0 , v );
			return new Line3D( SP , EP + vc );
		}
	}

	///<summary> 二次元線分 </summary>
	public struct Line2D
	{
		/// <summary>
		/// (X1,Y1) is the start and (X2,Y2) the end; every direction-dependent member reads them in
		/// that order.
		/// </summary>
		public double X1;
		public double Y1;
		public double X2;
		public double Y2;

		///<summary> 始終Ｘ・始終Ｙ </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line2D( double nX1 , double nY1 , double nX2 , double nY2 )
        {
            RuntimeProtection.ModuleGuard.Initialize();
            X1 = nX1;
			Y1 = nY1;
			X2 = nX2;
			Y2 = nY2;
		}

		///<summary> ２座標を使用 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line2D( double[] pt1 , double[] pt2 )
        {
            RuntimeProtection.ModuleGuard.Initialize();
            X1 = pt1[0];
			Y1 = pt1[1];
			X2 = pt2[0];
			Y2 = pt2[1];
		}

		///<summary> ２点を使用 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line2D( Point2D pt1 , Point2D pt2 )
        {
            RuntimeProtection.ModuleGuard.Initialize();
            X1 = pt1.X;
			Y1 = pt1.Y;
			X2 = pt2.X;
			Y2 = pt2.Y;
		}

		///<summary> 直線Pointを使用 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line2D( System.Drawing.Point pt1 , System.Drawing.Point pt2 )
        {
            RuntimeProtection.ModuleGuard.Initialize();
            X1 = pt1.X;
			Y1 = pt1.Y;
			X2 = pt2.X;
			Y2 = pt2.Y;
		}

		///<summary> バイトを使用 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line2D( byte[] b )
        {
            RuntimeProtection.ModuleGuard.Initialize();
            // Only a 32-byte array laid out as Bytes writes it (four doubles, X1, Y1, X2, Y2, in
            // BitConverter's machine byte order) is read; any other length yields the all-zero
            // line.
            if( b.Length == 32 )
			{
				X1 = BitConverter.ToDouble( b , 0 );
				Y1 = BitConverter.ToDouble( b , 8 );
				X2 = BitConverter.ToDouble( b , 16 );
				Y2 = BitConverter.ToDouble( b , 24 );
				return;
			}

			X1 = 0;
			Y1 = 0;
			X2 = 0;
			Y2 = 0;
		}

		///<summary> 二乗した長さ </summary>
		public double Length2
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				var dx = X1 - X2;
				var dy = Y1 - Y2;

				return dx * dx + dy * dy;
			}
		}

		///<summary> 長さ </summary>
		public double Length
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return Math.Sqrt( Length2 );
			}
		}

		///<summary> 方向 </summary>
		public VECTOR2D Vector
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return new VECTOR2D( X2 - X1 , Y2 - Y1 );
			}
		}

		///<summary> 始点 </summary>
		public Point2D StartPoint
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				// Points are built with a third argument of 0, and the setter copies only X and Y.
				return new Point2D( X1 , Y1 , 0 );
			}
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			set
			{
				X1 = value.X;
				Y1 = value.Y;
			}
		}

		///<summary> 終点 </summary>
		public Point2D EndPoint
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return new Point2D( X2 , Y2 , 0 );
			}
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			set
			{
				X2 = value.X;
				Y2 = value.Y;
			}
		}

		///<summary> 中間点 </summary>
		public Point2D MidPoint
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return new Point2D( ( X1 + X2 ) / 2 , ( Y1 + Y2 ) / 2 , 0 );
			}
		}

		///<summary> ２点が異なるか </summary>
		///<remarks> 真ならば異なる </remarks>
		public bool Method
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				// True when the endpoints differ in X or Y, so false means a zero-length line.
				if( X1 != X2 || Y1 != Y2 )
				{
					return true;
				}

				return false;
			}
		}

		///<summary> Ａ係数 </summary>
		public double A
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				// A, B and C are the coefficients of A·x + B·y + C = 0 through both endpoints, the
				// same values FanCen returns; substituting (X1,Y1) gives 0.
				return Y2 - Y1;
			}
		}

		///<summary> Ｂ係数 </summary>
		public double B
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return X1 - X2;
			}
		}

		///<summary> Ｃ係数 </summary>
		public double C
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return X2 * Y1 - X1 * Y2;
			}
		}

		///<summary> Ｋ係数 </summary>
		public double K
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				// Slope; a vertical segment divides by zero, giving infinity or NaN.
				return ( Y2 - Y1 ) / ( X2 - X1 );
			}
		}

		///<summary> 方向角(Ｙ座標が同じ場合、０°または１８０°／X座標が同じ場合、９０°または２７０°を戻す) </summary>
		public double Angle
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				// Horizontal and vertical cases return exact multiples of π; a zero-length line
				// returns 0.
				if( Y1 == Y2 )
				{
					if( X1 > X2 )
					{
						return Math.PI;
					}
					return 0;
				}
				if( X1 == X2 )
				{
					if( Y1 > Y2 )
					{
						return ( 1.5 * Math.PI );
					}
					return ( 0.5 * Math.PI );
				}

				// The absolute slope gives a first-quadrant angle that the branches below map into
				// [0, 2π). Example: (0,0)-(-1,1) gives atan(1) = π/4, and X1 > X2 with Y1 < Y2
				// yields π - π/4 = 3π/4.
				double dr = Math.Abs( ( Y2 - Y1 ) / ( X2 - X1 ) );
				double angle = Math.Atan( dr );
				if( X1 > X2 )
				{
					if( Y1 > Y2 )
					{
						angle = Math.PI + angle;
					}
					else
					{
						angle = Math.PI - angle;
					}
				}
				else
				{
					if( Y1 > Y2 )
					{
						angle = 2 * Math.PI - angle;
					}
				}

				return angle;
			}
		}

		///<summary> 指定点を足す </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public static Line2D operator +( Line2D L , Point2D p )
		{
			return new Line2D( L.X1 + p.X , L.Y1 + p.Y , L.X2 + p.X , L.Y2 + p.Y );
		}

		///<summary> 指定点を引く </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public static Line2D operator -( Line2D L , Point2D p )
		{
			return new Line2D( L.X1 - p.X , L.Y1 - p.Y , L.X2 - p.X , L.Y2 - p.Y );
		}

		///<summary> 指定点との距離を戻す </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public static double operator &( Line2D L , Point2D p )
		{
			// Distance from p to the infinite line through the segment, |A·x + B·y + C| / √(A² +
			// B²), not to the segment. Example: line (0,0)-(2,0) has A = 0, B = -2, C = 0, so p
			// (1,3) gives |-6|/2 = 3.
			double[] LS = L.FanCen;
			// A zero-length line has A = B = 0, so the result falls back to p | StartPoint.
			if( LS[0] == 0 && LS[1] == 0 )
			{
				return p | L.StartPoint;
			}

			double DD = Math.Abs( LS[0] * p.X + LS[1] * p.Y + LS[2] );
			double dr = Math.Sqrt( LS[0] * LS[0] + LS[1] * LS[1] );

			return DD / dr;
		}

		///<summary> 平行か判定 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public bool Parallel( Line2D L , double wc = 0 )
		{
			// Degenerate lines on either side are reported parallel.
			double[] LX1 = L.FanCen;
			if( LX1[0] == 0 && LX1[1] == 0 )
			{
				return true;
			}
			double[] LS = FanCen;
			if( LS[0] == 0 && LS[1] == 0 )
			{
				return true;
			}

			if( wc <= 0 )
			{
				// Without tolerance the directions are compared by exact equality of A1·B2 and
				// B1·A2; a positive wc switches to the distance test below.
				double dr1 = LX1[0] * LS[1];
				double dr2 = LX1[1] * LS[0];

				if( dr1 == dr2 )
				{
					return true;
				}

				return false;
			}

			//２点間の距離
			double dx = this & L.StartPoint;
			double dy = this & L.EndPoint;

			return Math.Abs( dx - dy ) <= wc;
		}

		///<summary> 直線方程式の係数(Ａ,Ｂ,Ｃ)を戻す </summary>
		public double[] FanCen
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				// A new array is built on each call, so callers may modify it freely.
				return new double[3] { Y2 - Y1 , X1 - X2 , X2 * Y1 - X1 * Y2 };
			}
		}

		///<summary> 逆方向線分 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line2D Reverse()
		{
			return new Line2D( X2 , Y2 , X1 , Y1 );
		}

		///<summary> 情報文字列 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public override string ToString()
		{
			// The four coordinates are joined with separator strings supplied by
			// StringDecoder.Decode.
			return X1.ToString() + StringDecoder.Decode( 300 ) + Y1.ToString() + StringDecoder.Decode( 306 ) + X2.ToString() + StringDecoder.Decode( 312 ) + Y2.ToString();
		}

		///<summary> 垂足</summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Point2D RecentlyPt( Point2D Pt )
		{
			double nx , ny;

			// Near-vertical segments (X difference under 1e-6) are treated as vertical at the mean
			// X, avoiding a huge slope; the foot keeps Pt.Y.
			if( ( Math.Abs( X1 - X2 ) ) < 0.000001 )
			{
				if( X1 == X2 )
				{
					return new Point2D( X1 , Pt.Y , 0 );
				}

				nx = ( X1 + X2 ) * 0.5;
				return new Point2D( nx , Pt.Y , 0 );
			}

			// Near-horizontal segments are handled the same way at the mean Y, keeping Pt.X.
			if( ( Math.Abs( Y1 - Y2 ) ) < 0.000001 )
			{
				if( Y1 == Y2 )
				{
					return new Point2D( Pt.X , Y1 , 0 );
				}

				ny = ( Y1 + Y2 ) * 0.5;
				return new Point2D( Pt.X , ny , 0 );
			}

			double dk = ( Y2 - Y1 ) / ( X2 - X1 );

			// General case: foot of the perpendicular from Pt onto the infinite line of slope dk.
			// Example: (0,0)-(2,2) with Pt (2,0) gives dk = 1, nx = (0 + 0 + 2)/2 = 1, ny = 1.
			nx = ( dk * dk * X1 + dk * ( Pt.Y - Y1 ) + Pt.X ) / ( dk * dk + 1 );
			ny = dk * ( nx - X1 ) + Y1;
			return new Point2D( nx , ny , 0 );
		}

		///<summary> 交差判定 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public int Intersect( Line2D L )
		{
			// Return codes: 2 when each segment's endpoints lie strictly on opposite sides of the
			// other; 1 when both ends of L are collinear with this line and the tested one is in
			// this box; 3 when an endpoint of one rests on the other; 0 otherwise. Example:
			// (0,0)-(4,0) against (2,-1)-(2,1) gives R1 = 1, R2 = -1, L1 = -1, L2 = 1, so 2.
			int R1 = Position( L.StartPoint );
			int R2 = Position( L.EndPoint );

			int L1 = L.Position( StartPoint );
			int L2 = L.Position( EndPoint );

			if( ( ( R1 > 0 && R2 < 0 ) || ( R1 < 0 && R2 > 0 ) ) && ( ( L1 > 0 && L2 < 0 ) || ( L1 < 0 && L2 > 0 ) ) )
			{
				return 2;
			}
			// The collinearity result from Position is paired with the box test of Contains, which
			// together place an endpoint of L on this segment.
			if( R1 == 0 && Contains( L.StartPoint , 0 ) )
			{
				if( R2 == 0 )
				{
					return 1;
				}

				return 3;
			}
			if( R2 == 0 && Contains( L.EndPoint , 0 ) )
			{
				if( R1 == 0 )
				{
					return 1;
				}

				return 3;
			}
			// These two checks cover this segment's own endpoints resting on L.
			if( L1 == 0 && L.Contains( StartPoint , 0 ) )
			{
				return 3;
			}
			if( L2 == 0 && L.Contains( EndPoint , 0 ) )
			{
				return 3;
			}

			return 0;
		}

		///<summary> Pointと交点判定 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public bool Intersect( Point2D pt , double r )
		{
			// Endpoints are tested first, comparing the & of each with pt against r squared.
			if( ( StartPoint & pt ) <= r * r )
			{
				return true;
			}
			if( ( EndPoint & pt ) <= r * r )
			{
				return true;
			}

			// A square of half-side r around pt gives two quick rejections through
			// Box2D.Intersection before the distance test.
			var Bx = new Box2D( pt.X - r , pt.Y - r , pt.X + r , pt.Y + r );
			if( Box.Intersection( Bx ) == false )
			{
				return false;
			}
			if( Bx.Intersection( this ) == false )
			{
				return false;
			}

			// Finally the distance to the infinite line must be within r and its perpendicular
			// foot must fall inside the segment's bounding box.
			if( ( this & pt ) <= r && Contains( RecentlyPt( pt ) ) )
			{
				return true;
			}

			return false;
		}

		///<summary> 交差点取得 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Point2D IntersectPt( Line2D L )
		{
			// Absolute tolerance, in coordinate units, for treating a segment as vertical or
			// horizontal.
			const double EX = 0.01;

			// The origin is also the result when both segments are near vertical or the slopes are
			// equal, so that case looks the same as a true crossing at (0,0).
			Point2D mpt = new Point2D( 0 , 0 , 0 );
			double K0 = X2 - X1;
			double K1 = Y2 - Y1;
			double L0 = L.X2 - L.X1;
			double L1 = L.Y2 - L.Y1;

			if( Math.Abs( K0 ) < EX )
			{
				if( Math.Abs( L0 ) < EX )
				{
					return mpt;	//両方垂直
				}
				// This segment is near vertical: X comes from X1 and Y from L, taking L.Y1
				// directly when L is near horizontal.
				mpt.X = X1;
				if( Math.Abs( L1 ) < EX )
				{
					mpt.Y = L.Y1;
				}
				else
				{
					double K = L1 / L0;
					mpt.Y = K * ( mpt.X - L.X1 ) + L.Y1;
				}

				return mpt;
			}

			if( Math.Abs( L0 ) < EX )
			{
				mpt.X = L.X1;
				if( Math.Abs( K1 ) < EX )
				{
					mpt.Y = Y1;
				}
				else
				{
					double K = K1 / K0;
					mpt.Y = K * ( mpt.X - X1 ) + Y1;
				}

				return mpt;
			}

			// Both slopes finite: solve M(x - X1) + Y1 = N(x - L.X1) + L.Y1 for x, a point on the
			// infinite lines. Example: (0,0)-(2,2) and (0,2)-(2,0) give M = 1, N = -1, x = (2 - 0
			// + 0 - 0)/2 = 1, y = 1.
			double M = K1 / K0;
			double N = L1 / L0;

			if( M == N )
			{
				return mpt;
			}

			mpt.X = ( L.Y1 - Y1 + M * X1 - N * L.X1 ) / ( M - N );
			mpt.Y = M * ( mpt.X - X1 ) + Y1;
			return mpt;
		}

		///<summary> 指定距離離れたオフセット線分を作る </summary>
		///<remarks> 角度によりオフセット方向が変わる </remarks>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line2D Offset( double w )
		{
			// Both ends move by w along (-sin, cos) of Angle, a normal to the direction. A
			// left-to-right horizontal line (Angle 0) moves +w in Y, its reverse -w, and a
			// zero-length line has Angle 0 and moves +w in Y.
			double angle = Angle;
			double sin = Math.Sin( angle ) * w;
			double cos = Math.Cos( angle ) * w;

			return new Line2D( X1 - sin , Y1 + cos , X2 - sin , Y2 + cos );
		}

		///<summary> 指定距離離れたオフセット線分を作る </summary>
		///<remarks> オフセット方向は始点↔終点の法線のみ</remarks>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line2D[] Offset2L( double w )
		{
			// The width is halved so the two lines lie w/2 on each side, w apart.
			w /= 2;
			double[] d = SinCos();
			if( d == null )
			{
				// A zero-length line has no normal, so two copies of itself are returned.
				return new Line2D[2] { this , this };
			}

			d[0] = d[0] * w;
			d[1] = d[1] * w;

			// l1 lands where Offset(w/2) would put it, because SinCos returns the sine and cosine
			// of Angle; l2 is its mirror on the other side.
			Line2D l1 = new Line2D( X1 - d[0] , Y1 + d[1] , X2 - d[0] , Y2 + d[1] );
			Line2D l2 = new Line2D( X1 + d[0] , Y1 - d[1] , X2 + d[0] , Y2 - d[1] );

			return new Line2D[2] { l1 , l2 };
		}

		///<summary> 指定点が左右どちらにあるか </summary>
		///<returns> 左１／右－１／同一線上０ </returns>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public int Position( Point2D Pt )
		{
			// Sign of the cross product of Pt - start with the direction. Example: for
			// (0,0)-(1,0), Pt (0,1) gives a = 0 - 1 = -1, so -1, and Pt (0,-1) gives 1.
			double a = ( Pt.X - X1 ) * ( Y2 - Y1 ) - ( X2 - X1 ) * ( Pt.Y - Y1 );
			if( a > 0 )
			{
				return 1;
			}
			if( a < 0 )
			{
				return -1;
			}
			return 0;
		}

		///<summary> サインコサイン計算 </summary>
		///<returns> (Sin,Cos)／２点が同じならnull </returns>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public double[] SinCos()
		{
			// Zero-length lines return null, which Offset2L, YanSpt, YanEpt and OrderBy each check
			// before indexing.
			if( X1 == X2 && Y1 == Y2 )
			{
				return null;
			}
			// Axis-aligned cases return exact values, consistent with Angle's exact multiples of
			// π, without trig rounding.
			if( X1 == X2 )
			{
				if( Y1 < Y2 )
				{
					return new double[2] { 1 , 0 };
				}

				return new double[2] { -1 , 0 };
			}
			if( Y1 == Y2 )
			{
				if( X1 < X2 )
				{
					return new double[2] { 0 , 1 };
				}

				return new double[2] { 0 , -1 };
			}

			double angle = Angle;
			return new double[2] { Math.Sin( angle ) , Math.Cos( angle ) };
		}

		///<summary> 始点側の延長座標を戻す </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Point2D YanSpt( double L )
		{
			double[] d = SinCos();
			if( d == null )
			{
				return StartPoint;
			}
			// Steps L back from the start against the direction (cos in X, sin in Y). Example:
			// (0,0)-(3,4) with L = 5 gives (-3,-4).
			return new Point2D( X1 - d[1] * L , Y1 - d[0] * L , 0 );
		}

		///<summary> 終点側の延長座標を戻す </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Point2D YanEpt( double L )
		{
			double[] d = SinCos();
			if( d == null )
			{
				return EndPoint;
			}
			// Steps L past the end along the direction; (0,0)-(3,4) with L = 5 gives (6,8).
			return new Point2D( X2 + d[1] * L , Y2 + d[0] * L , 0 );
		}

		///<summary> 回転 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line2D Rotation( Point2D pt , double a )
		{
			//回転マトリックス
			var si = Math.Sin( a );
			var co = Math.Cos( a );

			// The other overload takes precomputed sine and cosine, so the trig runs once per call
			// here.
			return Rotation( pt , si , co );
		}

		///<summary> 回転 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public Line2D Rotation( Point2D pt , double Si , double Co )
		{
			//回転マトリックス
			double dx = X1 - pt.X;
			double dy = Y1 - pt.Y;

			// Each end is translated so pt is the origin, rotated by [Co -Si; Si Co] and
			// translated back. Example: (1,0)-(2,0) about the origin with a = π/2 becomes
			// (0,1)-(0,2).
			double nx1 = dx * Co - dy * Si + pt.X;
			double ny1 = dx * Si + dy * Co + pt.Y;

			dx = X2 - pt.X;
			dy = Y2 - pt.Y;

			double nx2 = dx * Co - dy * Si + pt.X;
			double ny2 = dx * Si + dy * Co + pt.Y;

			return new Line2D( nx1 , ny1 , nx2 , ny2 );
		}

		///<summary> 直線を含む最小Point </summary>
		public Point2D MinPoint
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return new Point2D( Math.Min( X1 , X2 ) , Math.Min( Y1 , Y2 ) , 0 );
			}
		}

		///<summary> 直線を含む最大Point </summary>
		public Point2D MaxPoint
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return new Point2D( Math.Max( X1 , X2 ) , Math.Max( Y1 , Y2 ) , 0 );
			}
		}

		///<summary> 直線を含む領域 </summary>
		public Box2D Box
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				return new Box2D( Math.Min( X1 , X2 ) , Math.Min( Y1 , Y2 ) , Math.Max( X1 , X2 ) , Math.Max( Y1 , Y2 ) );
			}
		}

		///<summary> 指定点が間にあるか </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public bool Contains( Point2D Pt , double wc = 0 )
		{
			// A bounding-box test widened by wc on every side; a point off the segment but inside
			// the box still passes.
			if( Pt.X < Math.Min( X1 , X2 ) - wc )
			{
				return false;
			}
			if( Pt.X > Math.Max( X1 , X2 ) + wc )
			{
				return false;
			}
			if( Pt.Y < Math.Min( Y1 , Y2 ) - wc )
			{
				return false;
			}
			if( Pt.Y > Math.Max( Y1 , Y2 ) + wc )
			{
				return false;
			}

			return true;
		}

		///<summary> バイト配列を戻す </summary>
		public byte[] Bytes
		{
			[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
			get
			{
				// Layout matches the byte[] constructor, so the two round-trip on the same machine
				// byte order.
				byte[] b = new byte[32];
				Array.Copy( BitConverter.GetBytes( X1 ) , 0 , b , 0 , 8 );
				Array.Copy( BitConverter.GetBytes( Y1 ) , 0 , b , 8 , 8 );
				Array.Copy( BitConverter.GetBytes( X2 ) , 0 , b , 16 , 8 );
				Array.Copy( BitConverter.GetBytes( Y2 ) , 0 , b , 24 , 8 );
				return b;
			}
		}

		///<summary> 来るべき順番に並び替え </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public void OrderBy( List<Point2D> ps )
		{
			// Sorts in place along the line's direction; fewer than two points or a zero-length
			// line leave the list untouched.
			var d = SinCos();
			if( ps.Count < 2 || d == null )
			{
				return;	//１点以下は対象外
			}

			//挿入法
			for( int i = 1 ; i < ps.Count ; i++ )
			{
				Point2D wk = ps[i];
				int j = i - 1;
				for( ; j >= 0 ; j-- )
				{
					//直線の左又は右のＰｔを調べる
					Point2D p1 = wk.Rotation( StartPoint , -d[0] , d[1] );
					Point2D p2 = ps[j].Rotation( StartPoint , -d[0] , d[1] );
					// Stopping on equal keys leaves equal points in their original order, so the
					// insertion sort is stable.
					if( !( p1.X < p2.X ) )
					{
						break;
					}
					ps[j + 1] = ps[j];
				}
				ps[j + 1] = wk;
			}
		}

		///<summary> 指定Ｙの水平線と交わるか判定 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public bool isLevel( double y )
		{
			// The range check is inclusive, so y at either endpoint counts; horizontal segments
			// always return false, even when y equals their Y.
			if( Y1 == Y2 )
			{
				return false;		//傾きがなければ無し
			}
			if( Y1 > y && Y2 > y )
			{
				return false;		//始終とも大きいので無し
			}
			if( Y1 < y && Y2 < y )
			{
				return false;		//始終とも小さいので無し
			}

			return true;
		}

		///<summary> 指定Ｙでの交点Ｘを計算 </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]	//20190927
		public double LevelPoint( double y )
		{
			// Endpoint matches return exactly; otherwise x comes from the infinite line, and
			// isLevel tells whether y lies within the segment.
			if( Y1 == y )
			{
				return X1;		//始点が合った
			}
			if( Y2 == y )
			{
				return X2;		//終点が合った
			}
			if( X1 == X2 )
			{
				return X1;		//垂直は始点を戻す
			}

			double Dx = y - Y1;
			// Example: (0,0)-(2,4) at y = 1 gives K = 2 and x = 1/2 + 0 = 0.5; a horizontal
			// segment that misses y has K = 0 and yields infinity.
			double K = ( Y2 - Y1 ) / ( X2 - X1 );
			return Dx / K + X1;
		}
	}
}
