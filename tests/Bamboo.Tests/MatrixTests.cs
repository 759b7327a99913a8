/*
 * Checks the Matrax3D and Matrax3x3 transforms by applying them to points and vectors with
 * hand-traceable results. Products apply the right-hand factor first. Determinants, inverses,
 * adjoints and text forms are checked on one fixed 3×3 matrix whose determinant is 25.
 */
using System;
using Bamboo;
using Xunit;

namespace Bamboo.Tests
{
    public class MatrixTests
    {
        [Fact]
        public void Matrax3D_TransformsComposesMirrorsScalesAndInverts()
        {
            // The rotation acts first: (1,0,0) turns to (0,1,0), then the translation moves it to
            // (1,3,3). The 2D point ends at (1,3).
            var moveAfterTurn = Matrax3D.Translated(1, 2, 3) * Matrax3D.RotateMatrixZ(Math.PI / 2);
            Near.Equal(1, 3, 3, moveAfterTurn * new Point3D(1, 0, 0));
            Near.Equal(1, 3, moveAfterTurn * new Point2D(1, 0));
            // Vectors are expected to ignore translation, unlike points.
            Near.Equal(0, 1, 0, Matrax3D.RotateMatrixZ(Math.PI / 2) * new VECTOR3D(1, 0, 0));
            var turned2D = Matrax3D.RotateMatrixZ(Math.PI / 2) * new VECTOR2D(1, 0);
            Near.Equal(0, 1, turned2D.Point);
            // Quarter turns follow the right-hand rule: about x, y goes to z, and about y, z goes
            // to x.
            Near.Equal(0, 0, 1, Matrax3D.RotateMatrixX(Math.PI / 2) * new Point3D(0, 1, 0));
            Near.Equal(1, 0, 0, Matrax3D.RotateMatrixY(Math.PI / 2) * new Point3D(0, 0, 1));

            // The direction (2,2,0) itself is expected to stay fixed, and (1,0,0) is expected to
            // swap to (0,1,0).
            var mirror = Matrax3D.MirrorMatrix(new VECTOR3D(2, 2, 0));
            Near.Equal(0, 1, 0, mirror * new Point3D(1, 0, 0));
            Near.Equal(2, 2, 0, mirror * new Point3D(2, 2, 0));

            var scale = Matrax3D.ScaleMatrix(2, 3, 4);
            Near.Equal(2, 3, 4, scale * new Point3D(1, 1, 1));
            // Value of the diagonal scale is 2·3·4 = 24.
            Assert.Equal(24, scale.Value);
            var m = scale * Matrax3D.RotateMatrixZ(0.3);
            Near.Equal(1, 2, 3, m.Transpose() * (m * new Point3D(1, 2, 3)));

            var moved = new Matrax3D(null);
            moved.Move(1, 2, 3);
            Near.Equal(-1, -2, -3, moved.VectorM);
            // GetArray lists sixteen entries with the translation at positions 12 to 14.
            Assert.Equal(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 1, 2, 3, 1 }, Matrax3D.Translated(1, 2, 3).GetArray());
            Assert.Equal(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, -1, -2, -3, 1 }, (double[])Matrax3D.Translated(1, 2, 3));
            // Identity text uses two decimals per entry, with the whole matrix in parentheses.
            Assert.Equal("( 1.00  0.00  0.00  0.00\n 0.00  1.00  0.00  0.00\n 0.00  0.00  1.00  0.00\n 0.00  0.00  0.00  1.00)\n", new Matrax3D(null).ToString());
        }

        [Fact]
        public void Matrax3x3_ProductsInverseDeterminantAndText()
        {
            var m = new Matrax3x3(2, 1, 0, 0, 3, 1, 1, 0, 4);
            // Expanding along the first row gives 2·(12−0) − 1·(0−1) = 25.
            Assert.Equal(25, m.Value);
            Near.Equal(1, 2, 3, m.Inverse() * (m * new Point3D(1, 2, 3)));
            Near.Equal(1, 2, 3, m.Inverse() * (m * new VECTOR3D(1, 2, 3)));
            // The product with the inverse is read row by row through the C?R? fields and must be
            // the identity.
            var one = m * m.Inverse();
            Near.Equal(1, 0, 0, new Point3D(one.C0R0, one.C1R0, one.C2R0));
            Near.Equal(0, 1, 0, new Point3D(one.C0R1, one.C1R1, one.C2R1));
            Near.Equal(0, 0, 1, new Point3D(one.C0R2, one.C1R2, one.C2R2));
            // Transpose prints the constructor arguments column-wise, so the first printed row is
            // 2,0,1.
            Assert.Equal("2,0,1\n1,3,0\n0,1,4", m.Transpose().ToString());
            Assert.Equal("1,0.5,0\n0,1.5,0.5\n0.5,0,2", (m / 2).ToString());
            // These rows are the adjugate of rows 2,1,0 / 0,3,1 / 1,0,4, so their product with m
            // is 25 times the identity, matching Value.
            Assert.Equal("12,-4,1\n1,8,-2\n-3,1,6", m.Adjoint().ToString());
            Assert.Equal("1,0,0\n0,1,0\n0,0,1", new Matrax3x3(null).ToString());
        }

        [Fact]
        public void Matrax3x3_RotationsAndTheDirectionConstructor()
        {
            var p = new Point3D(1, 2, 3);
            // A half turn about an axis negates the other two coordinates.
            Near.Equal(1, -2, -3, Matrax3x3.CreateRotateX(Math.PI) * p);
            Near.Equal(-1, 2, -3, Matrax3x3.CreateRotateY(Math.PI) * p);
            Near.Equal(-1, -2, 3, Matrax3x3.CreateRotateZ(Math.PI) * p);
            // The angle-and-axis constructor about (0,0,1) must agree with CreateRotateZ.
            Near.Equal(-1, -2, 3, new Matrax3x3(Math.PI, new VECTOR3D(0, 0, 1)) * p);
            Near.Equal(0, 1, 0, Matrax3x3.Rotate(new VECTOR3D(1, 1, 0), Math.PI) * new Point3D(1, 0, 0));

            // The direction constructor sends (0,0,1) onto the unit vector of (1,2,3), each part
            // divided by √14.
            var along = new Matrax3x3(new VECTOR3D(1, 2, 3)) * new VECTOR3D(0, 0, 1);
            Near.Equal(1 / Math.Sqrt(14), 2 / Math.Sqrt(14), 3 / Math.Sqrt(14), along);
        }
    }
}
