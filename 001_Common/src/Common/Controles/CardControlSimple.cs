/*
 * Builds a fixed-size card panel showing a consecutive header, driver, status and date, with two
 * footer buttons whose clicks are re-raised as the card's own events. The four-argument
 * constructor stores the values, sizes and styles the panel, then calls CrearControles, which
 * clears the children and rebuilds every label and button from the current property values. The
 * parameterless constructor does none of this, so a card made that way stays empty, since
 * CrearControles is private and only that constructor calls it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Common.Controles
{
    /// <summary>
    /// Control personalizado simple con propiedades directas sin estructuras de datos
    /// </summary>
    public class CardControlSimple : Panel
    {
        // Propiedades públicas
        public string Consecutivo { get; set; }
        public string Chofer { get; set; }
        public string Estatus { get; set; }
        public DateTime Fecha { get; set; }

        // Eventos para los botones
        public event EventHandler VerClick;
        /// <summary>
        /// The footer button captioned Flujo raises this event, with the card as sender.
        /// </summary>
        public event EventHandler CerrarClick;

        public CardControlSimple()
        {
        }

        public CardControlSimple(string consecutivo, string estatus, string chofer, DateTime fecha)
        {
            this.Consecutivo = consecutivo;
            this.Fecha = fecha;
            this.Estatus = estatus;
            this.Chofer = chofer;

            // 300 by 148 pixels fits the 30-pixel header at y 1 and the 45-pixel footer at y 102,
            // which ends at 147, inside the single border.
            this.Size = new Size(300, 148);
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;

            // Must run after the properties are assigned, because every label copies its text at
            // build time; changing a property later does not update the labels.
            CrearControles();
        }

        private void CrearControles()
        {
            // Clearing first means a repeated call rebuilds the card instead of stacking a second
            // set of controls.
            this.Controls.Clear();

            //Header azul con consecutivo
            Panel header = new Panel
            {
                Size = new Size(298, 30),
                Location = new Point(1, 1),
                BackColor = Color.FromArgb(52, 152, 219),
            };

            // Docked to fill the header, so the consecutive is centered across its 298 by 30 area.
            Label lblConsecutivo = new Label
            {
                Text = Consecutivo,
                Font = new Font("Segoe UI", 11, FontStyle.Bold),
                ForeColor = Color.White,
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter
            };

            header.Controls.Add(lblConsecutivo);

            //Contenido
            int yPos = 35;

            // Body rows start at y 35, just under the header, and yPos grows by 25 per row: driver
            // at 35, status at 60, date at 85.
            Label lblChoferTitle = new Label
            {
                Text = "CHOFER:",
                Font = new Font("Segoe UI", 9, FontStyle.Bold),
                Location = new Point(15, yPos),
                Size = new Size(70, 20),
                TextAlign = ContentAlignment.MiddleLeft
            };

            // A null driver shows N/A; an empty string is shown as is.
            Label lblChofer = new Label
            {
                Text = Chofer ?? "N/A",
                Font = new Font("Segoe UI", 10),
                Location = new Point(90, yPos),
                Size = new Size(200, 20),
                TextAlign = ContentAlignment.MiddleLeft
            };

            yPos += 25;

            Label lblEstatusTitle = new Label
            {
                Text = "ESTATUS:",
                Font = new Font("Segoe UI", 9, FontStyle.Bold),
                Location = new Point(15, yPos),
                Size = new Size(70, 20),
                TextAlign = ContentAlignment.MiddleLeft
            };

            // Green only when the uppercased status equals ACTIVO, so activo also qualifies; any
            // other text, or null via the null-conditional, gives red while the text shows N/A.
            Label lblEstatus = new Label
            {
                Text = Estatus ?? "N/A",
                Font = new Font("Segoe UI", 10),
                Location = new Point(90, yPos),
                Size = new Size(200, 20),
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = Estatus?.ToUpper() == "ACTIVO" ? Color.Green : Color.Red
            };

            yPos += 25;

            Label lblFechaTitle = new Label
            {
                Text = "FECHA:",
                Font = new Font("Segoe UI", 9, FontStyle.Bold),
                Location = new Point(15, yPos),
                Size = new Size(70, 20),
                TextAlign = ContentAlignment.MiddleLeft
            };

            // Zero-padded day and month, four-digit year and 24-hour hours and minutes; the slash
            // is replaced by the current culture's date separator.
            Label lblFecha = new Label
            {
                Text = Fecha.ToString("dd/MM/yyyy HH:mm"),
                Font = new Font("Segoe UI", 10),
                Location = new Point(90, yPos),
                Size = new Size(200, 20),
                TextAlign = ContentAlignment.MiddleLeft
            };

            //Footer con botones
            Panel footer = new Panel
            {
                Size = new Size(298, 45),
                Location = new Point(1, 102),
                BackColor = Color.FromArgb(240, 240, 240),
            };

            Button btnVer = new Button
            {
                Text = "Ver",
                Size = new Size(100, 30),
                Location = new Point(40, 7),
                BackColor = Color.FromArgb(41, 128, 185),
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                Cursor = Cursors.Hand
            };
            // Re-raises VerClick with the card, not the button, as sender, and does nothing when
            // no handler is attached.
            btnVer.Click += (s, e) => VerClick?.Invoke(this, e);

            Button btnCerrar = new Button
            {
                Text = "Flujo",
                Size = new Size(100, 30),
                Location = new Point(160, 7),
                BackColor = Color.FromArgb(231, 76, 60),
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                Cursor = Cursors.Hand
            };
            // Same forwarding for CerrarClick, so handlers can read the card's properties from the
            // sender.
            btnCerrar.Click += (s, e) => CerrarClick?.Invoke(this, e);

            // Buttons sit at x 40 and 160 in the 298-wide footer, each 100 wide, leaving a
            // 20-pixel gap between them.
            footer.Controls.Add(btnVer);
            footer.Controls.Add(btnCerrar);

            // Agregar todos al panel principal
            this.Controls.Add(header);
            this.Controls.Add(lblChoferTitle);
            this.Controls.Add(lblChofer);
            this.Controls.Add(lblEstatusTitle);
            this.Controls.Add(lblEstatus);
            this.Controls.Add(lblFechaTitle);
            this.Controls.Add(lblFecha);
            this.Controls.Add(footer);
        }
    }
}
