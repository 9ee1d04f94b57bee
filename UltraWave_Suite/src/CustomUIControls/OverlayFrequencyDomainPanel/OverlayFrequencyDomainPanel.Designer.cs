namespace UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel
{
    /// <summary>
    /// Панель вывода наложенных частотных диаграмм.
    /// </summary>
    public partial class OverlayFrequencyDomainPanel : System.Windows.Forms.UserControl
    {
        #region Методы класса

        public double[] FFTDb(ref double[] x, int length)
        {
            n = x.Length;
            nu = (int)(System.Math.Log(n) / System.Math.Log(2));
            int n2 = n / 2;
            int nu1 = nu - 1;
            double[] xReal = new double[n];
            double[] xImag = new double[n];
            double[] temp = new double[n / 2];  //Массив, в котором хранится амплитудный спектр

            double tr, ti, p, arg, c, s;

            int i, k, j = 0;
            //Записали в массивы входные данные - то, что нам передали
            for (i = 0; i < n; i++)
            {
                xReal[i] = x[i];
                xImag[i] = 0;
            }
            //Главный цикл преобразования
            for (k = 1; k <= nu; k++)
            {
                for (i = 0; i < n; )
                {
                    for (j = 1; j <= n2; j++)
                    {
                        p = BitReverse(i >> nu1);
                        arg = 2 * System.Math.PI * p / n;
                        c = System.Math.Cos(arg);
                        s = System.Math.Sin(arg);
                        tr = xReal[i + n2] * c + xImag[i + n2] * s;
                        ti = xImag[i + n2] * c - xReal[i + n2] * s;
                        xReal[i + n2] = xReal[i] - tr;
                        xImag[i + n2] = xImag[i] - ti;
                        xReal[i] += tr;
                        xImag[i] += ti;
                        i++;
                    }
                    i += n2;
                }
                i = 0;
                nu1--;
                n2 = n2 / 2;
            }
            /* Переставляем элементы в порядке обратных битов */
            for (i = 0; i < n; i++)
            {
                j = BitReverse(i);
                if (j > i)
                {
                    tr = xReal[i];
                    ti = xImag[i];
                    xReal[i] = xReal[j];
                    xImag[i] = xImag[j];
                    xReal[j] = tr;
                    xImag[j] = ti;
                }
            }
            //Вычисляем спектр Фурье
            for (i = 0; i < n / 2; i++)
            {
                temp[i] = System.Math.Sqrt(xReal[i] * xReal[i] + xImag[i] * xImag[i]);
                temp[i] = temp[i] / ((length / 2d));
                if (temp[i] > dMaxAct)
                    dMaxAct = temp[i];
            }
            return temp;
        }

        #endregion

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
