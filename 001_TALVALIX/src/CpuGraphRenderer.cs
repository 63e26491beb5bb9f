/*
 * Draws a per-core temperature history onto a copy of a background resource image. The constructor
 * builds two pens per core in the same color: a thin round-capped pen and a wider flat-capped pen,
 * each with its own alpha. RenderGraph reads the backend's sample table, turns each core's ring
 * buffer into a linear array and draws every segment with both pens. The instance owns the last
 * returned image and the pens, and ReleaseResources disposes them.
 */
using System.Collections.Generic;

using System.Drawing;

namespace TALVALIX
{
    public class CpuGraphRenderer
    {
        /// <summary>
        /// Each shift is multiplied by 1 + shrink_ratio, so 1.0 becomes 0.9.
        /// </summary>
        private const float shrink_ratio = -0.1f;
        private const int centre_horizontal_left = 10;
        private const float margin_step_left=3.65f;
        private const int image_height = 131;
        private const int image_width = 91;

        private Image cpu_temperature_status_image;
        private Pen[]
            core_load_graph,
            core_load_graph_line;

        private int core_count;

        public CpuGraphRenderer(int cpu_core_count)
        {
            float
                top_ratio,
                left_ratio;
            Color color;

            this.core_count = cpu_core_count;
            this.core_load_graph_line = new Pen[this.core_count];
            core_load_graph = new Pen[this.core_count];
            for (int i = 0; i < this.core_count; ++i)
            {
                top_ratio = 100.0f;
                left_ratio = 90.0f;
                // With several cores, both alphas are scaled by 0.5 + 0.5/n. For four cores the
                // factor is 0.625, which gives alphas 62 and 56 after truncation.
                if (this.core_count > 1)
                {
                    top_ratio *= (float)(0.5f + 0.5f / this.core_count);
                    left_ratio *= (float)(0.5f + 0.5f / this.core_count);
                }
                color = Color.Gold;
                // Indices 0 to 7 get distinct colors, and any higher index keeps Gold.
                switch (i)
                {
                    case 7:
                        color = Color.DarkGray;
                        break;
                    case 6:
                        color = Color.DarkKhaki;
                        break;
                    case 5:
                        color = Color.GreenYellow;
                        break;
                    case 4:
                        color = Color.Aqua;
                        break;
                    case 3:
                        color = Color.LimeGreen;
                        break;
                    case 2:
                        color = Color.OrangeRed;
                        break;
                    case 1:
                        color = Color.Violet;
                        break;
                    case 0:
                        color = Color.Orange;
                        break;
                }

                this.core_load_graph_line[i] = new Pen(
                    Color.FromArgb((int)top_ratio, color.R, color.G, color.B),
                    2.0f);

                this.core_load_graph[i] = new Pen(
                    Color.FromArgb((int)left_ratio, color.R, color.G, color.B),
                    4.0f);

                this.core_load_graph_line[i].EndCap = global::System.Drawing.Drawing2D.LineCap.Round;
                this.core_load_graph[i].EndCap = global::System.Drawing.Drawing2D.LineCap.Flat;
            }
        }

        public void ReleaseResources()
        {
            if (this.cpu_temperature_status_image != null)
            {
                this.cpu_temperature_status_image.Dispose();
                this.cpu_temperature_status_image = null;
            }
            // The field is passed by ref, so each array ends up null. The pens are not rebuilt
            // afterwards.
            this.Dispose_Pen(ref this.core_load_graph_line);
            this.Dispose_Pen(ref this.core_load_graph);
        }

        private void Dispose_Pen(ref Pen[] pen)
        {
            if (pen != null)
            {
                for (int i = 0; i < pen.Length; ++i)
                {
                    if (pen[i] != null)
                    {
                        pen[i].Dispose();
                        pen[i] = null;
                    }
                }
            }
            pen = null;
        }

        public Image RenderGraph()
        {
            Image new_image = null;
            object recode = null;
            if (Backend.Connection.IsActive)
                recode = Backend.Connection.Accessors.CpuSensors.GetSamples();
            if (recode != null)
            {
                // The list holds one sample array per core. The first element of the last array is
                // read as the current ring position.
                List<double[]> core_log_groupe = (List<double[]>)recode;
                int log_count = core_log_groupe[0].Length;
                int time_point = (int)core_log_groupe[core_log_groupe.Count - 1][0];
                int step = log_count / 10;
                new_image = (Image)Main_talvaLixResource.status2.Clone();
                Graphics g = Graphics.FromImage(new_image);
                g.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // time_point is not reset for each core. After log_count increments with
                // wraparound it is back where it started, so every core is read from the same
                // position.
                for (int core_index = this.core_count - 1; core_index >= 0; --core_index)
                {
                    double[] cpu_core_temperatures = new double[log_count];
                    // k runs downward while time_point runs forward. The sample at the ring
                    // position lands in the last slot, and index 0 holds the sample just before
                    // it.
                    for (int k = log_count - 1; k >= 0; --k)
                    {
                        cpu_core_temperatures[k] = core_log_groupe[core_index][time_point];
                        ++time_point;
                        if (time_point >= log_count)
                            time_point = 0;
                    }

                    for (int x = 0; x < log_count - 1; ++x)
                    {
                        // Despite its name, y is horizontal: each sample steps 3.65 pixels left
                        // from 131, and image_width is the vertical baseline.
                        float y = CpuGraphRenderer.image_height - x * CpuGraphRenderer.margin_step_left;
                        float temperature_half = (float)(cpu_core_temperatures[x] / 2);
                        float next_temperature_half = (float)(cpu_core_temperatures[x + 1] / 2);
                        float temperature_tenth = (float)(cpu_core_temperatures[x] / 10);
                        float next_temperature_tenth = (float)(cpu_core_temperatures[x + 1] / 10);
                        // x / step is integer division, so the shift rises one level every step
                        // samples and is scaled by how far the value is below 100. Example: 30
                        // samples (step 3), x = 7, value 50 give 2 * (10 - 5) / 10 = 1.0, which
                        // shrinks to 0.9.
                        float shift = x / step * (10f - temperature_tenth) / 10f;
                        float next_shift = (x + 1) / step * (10f - next_temperature_tenth) / 10f;
                        shift += shift * CpuGraphRenderer.shrink_ratio;
                        next_shift += next_shift * CpuGraphRenderer.shrink_ratio;

                        // Continuing the example, x1 = 105.45 + 5 = 110.45 and y1 = 91 - 25 - 0.9
                        // = 65.1.
                        float x1 = y + temperature_tenth;
                        float y1 = CpuGraphRenderer.image_width - temperature_half - shift;
                        float x2 = y - CpuGraphRenderer.margin_step_left + next_temperature_tenth;
                        float y2 = CpuGraphRenderer.image_width - next_temperature_half - next_shift;
                        g.DrawLine(this.core_load_graph_line[core_index], x1, y1, x2, y2);
                        g.DrawLine(this.core_load_graph[core_index], x1, y1, x2, y2);
                    }
                }
                g.Dispose();
            }

            // The previous image is disposed before it is replaced, so a caller must not keep
            // using an image returned by an earlier call.
            if (this.cpu_temperature_status_image != null)
            {
                this.cpu_temperature_status_image.Dispose();
                this.cpu_temperature_status_image = null;
            }
            if (new_image != null)
                this.cpu_temperature_status_image = new_image;
            else
                this.cpu_temperature_status_image = (Image)Main_talvaLixResource.status2.Clone();
            return this.cpu_temperature_status_image;
        }
    }
}
