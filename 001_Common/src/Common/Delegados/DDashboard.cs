/*
 * Draws a per-user bar chart of paid and cancelled amounts from a report table, and moves that and
 * simple control toggles onto the UI thread. modificarControles checks InvokeRequired and
 * re-enters itself through Control.Invoke on grafica, using a callback bound in the constructor.
 * Once on the UI thread, opcion 0 rebuilds the chart through crearGrafica, 1 sets a control's
 * text, and 2 and 3 flip Visible and Enabled. crearGrafica groups report rows by usuarioCreacion
 * into a four-column table and binds it to the chart, so the chart's series indexes follow that
 * table's column order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Common.Objetos;

namespace Common.Delegados
{
    public class DDashboard
    {
        #region Atributos
        public IAsyncResult asyncrona;

        public delegate void LlamadaBuscarDashboard();
        public DDashboard.LlamadaBuscarDashboard llamadaBuscarDashboard;

        private CallBackLlamadaBuscarDashboard callBackLlamadaBuscarDashboard;
        #endregion

        #region Constructor
        public DDashboard()
        {
            this.callBackLlamadaBuscarDashboard = new CallBackLlamadaBuscarDashboard(this.modificarControles);
        }
        #endregion

        /// <summary>
        /// Cases 2 and 3 flip the current value instead of setting one, so calls must come in pairs
        /// to get back to the starting state.
        /// </summary>
        public void modificarControles(int opcion, ReporteDTO reporteDTO, Chart grafica, string texto, Control control)
        {
            switch (opcion)
            {
                case 0:
                    if (grafica.InvokeRequired)
                        grafica.Invoke(this.callBackLlamadaBuscarDashboard, opcion, reporteDTO, grafica, texto, control);
                    else
                        this.crearGrafica(reporteDTO, grafica, texto);

                    break;
                case 1:
                    if (control.InvokeRequired)
                        grafica.Invoke(this.callBackLlamadaBuscarDashboard, opcion, reporteDTO, grafica, texto, control);
                    else
                        control.Text = texto;

                    break;
                case 2:
                    if (control.InvokeRequired)
                        grafica.Invoke(this.callBackLlamadaBuscarDashboard, opcion, reporteDTO, grafica, texto, control);
                    else
                        control.Visible = !control.Visible;
                    break;
                case 3:
                    if (control.InvokeRequired)
                        grafica.Invoke(this.callBackLlamadaBuscarDashboard, opcion, reporteDTO, grafica, texto, control);
                    else
                        control.Enabled = !control.Enabled;
                    break;

            }
            
        }

        #region CrearGraficasSistema
        /// <summary>
        /// Rebuilds chart1 from scratch. Series are cleared first, so a null report leaves an empty
        /// chart. reporteDTO.reporte must have usuarioCreacion, estatus, cuantos and monto columns,
        /// and chart1 needs at least one ChartArea.
        /// </summary>
        public void crearGrafica(ReporteDTO reporteDTO, Chart chart1, string titulo)
        {            
            chart1.Series.Clear();

            if (reporteDTO == null) { return; }

            chart1.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            chart1.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot; //======== LINEAS PUNTEADASpara fondo de la grafica 



            DataView view = new DataView(reporteDTO.reporte);
            // The true argument keeps only distinct rows, so each user appears once and yields one
            // chart point.
            DataTable tablaEstatus = view.ToTable(true, "usuarioCreacion");

            DataView viewSegundaBusqueda = new DataView();
            DataTable tablaResultados = new DataTable();


            DataTable tablaGrafica = new DataTable("tablaGrafica");
            tablaGrafica.Columns.Add("usuario", typeof(string));
            tablaGrafica.Columns.Add("montoPagado", typeof(double));
            tablaGrafica.Columns.Add("montoCancelado", typeof(double));
            tablaGrafica.Columns.Add("cuantosVigentes", typeof(int));
            tablaGrafica.Columns.Add("cuantosCancelados", typeof(int));

            double montoPagado = 0;
            double montoCancelado = 0;
            string usuario = "";
            int cuantosVigentes = 0;
            int cuantosCancelados = 0;

            foreach (DataRow dr in tablaEstatus.Rows)
            {
                cuantosCancelados = 0;
                cuantosVigentes = 0;
                montoPagado = 0;
                montoCancelado = 0;
                usuario = dr["usuarioCreacion"].ToString();
                // This is the table's shared DefaultView, not a copy: its RowFilter changes for
                // every user, and the last user's filter is still on the view after the method
                // returns.
                viewSegundaBusqueda = reporteDTO.reporte.DefaultView;
                // Single quotes are doubled so a name with an apostrophe, such as O'Neil becoming
                // O''Neil inside the quotes, still forms a valid filter literal.
                viewSegundaBusqueda.RowFilter = String.Format("usuarioCreacion='{0}'", usuario.Replace("'", "''"));
                tablaResultados = viewSegundaBusqueda.ToTable();
                // Values are assigned, not added. If a user has several PAGADO or CANCELADO rows,
                // only the last of each counts, and a status with no row keeps its zero.
                foreach (DataRow drDetalle in tablaResultados.Rows)
                {
                    if (drDetalle["estatus"].ToString().Equals("PAGADO"))
                    {
                        cuantosVigentes = int.Parse(drDetalle["cuantos"].ToString());
                        montoPagado = double.Parse(drDetalle["monto"].ToString());
                    }
                    else if (drDetalle["estatus"].ToString().Equals("CANCELADO"))
                    {
                        cuantosCancelados = int.Parse(drDetalle["cuantos"].ToString());
                        montoCancelado = double.Parse(drDetalle["monto"].ToString());                        
                    }
                }
                // Example: user ana with PAGADO cuantos 3 monto 150.5 and CANCELADO cuantos 1
                // monto 20 adds the row ana-[3,1], 150.5, 20, 3, 1, so both counts also show in
                // the X-axis label.
                tablaGrafica.Rows.Add(new object[] { String.Format("{0}-[{1},{2}]", usuario, cuantosVigentes, cuantosCancelados), montoPagado, montoCancelado, cuantosVigentes, cuantosCancelados}); 
            }
            System.Collections.IList dtList = ((IListSource)tablaGrafica).GetList();

            // DataBindTable makes one series per column other than usuario, which becomes X, so
            // Series[0] to Series[3] are montoPagado, montoCancelado, cuantosVigentes and
            // cuantosCancelados; reordering the columns changes which series the lines below
            // style.
            chart1.DataBindTable(dtList, "usuario");
            chart1.ChartAreas[0].AxisX.IsLabelAutoFit = true;
            chart1.ChartAreas[0].AxisX.LabelAutoFitStyle = LabelAutoFitStyles.LabelsAngleStep30;
            chart1.ChartAreas[0].AxisX.LabelStyle.Angle = 90;
            chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
            chart1.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chart1.ChartAreas[0].AxisY.LabelStyle.Format = "{0:C2}";  //Saber los ejes x y y
            chart1.ChartAreas[0].AxisX.LabelStyle.Font = new Font("Arial", 7, FontStyle.Bold);
            chart1.ChartAreas[0].RecalculateAxesScale();
            // #VALY{C2} prints each bar's Y value as currency with two decimals; smart labels are
            // turned off so the vertical labels stay where they are set.
            chart1.Series[0].Label = "#VALY{C2}";
            chart1.Series[0].SmartLabelStyle.Enabled = false;
            chart1.Series[0].LabelAngle = -90;
            chart1.Series[1].Label = "#VALY{C2}";
            chart1.Series[1].SmartLabelStyle.Enabled = false;
            chart1.Series[1].LabelAngle = -90;
            chart1.Series[0].ToolTip = @"Pagado, #VALY{C2}";
            chart1.Series[1].ToolTip = @"Cancelado, #VALY{C2}";
            // The two count series are hidden, so only the amounts are drawn; the counts still
            // appear through the usuario label text.
            chart1.Series[2].Enabled = false;
            chart1.Series[3].Enabled = false;
        }
        #endregion

        #region Delegados
        private delegate void CallBackLlamadaBuscarDashboard(int opcion, ReporteDTO reporteDTO, Chart grafica, string texto, Control control);
        #endregion
    }
}
