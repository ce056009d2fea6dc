/*
 * Keeps a list of text buttons that can be found by name and drawn, activated, deactivated or
 * disposed together. Each bulk call walks the list in order and forwards to every button.
 */
using System;
using System.Collections.Generic;

using Darklands.UI.Controls;
using SdlDotNet.Graphics;
using System.Linq;

namespace Darklands.UI.Collections
{
    public class TextButtonCollection : List<TextButton>, IDisposable
    {
        #region Private Instance Fields

        private bool disposed;

        #endregion

        #region Public Instance Properties

        /// <summary>
        /// Gets the TextButton with buttonName.
        /// </summary>
        /// <param name="buttonName">Name of the button to look for.</param>
        /// <returns>The TextButton with buttonName, null if not found.</returns>
        public TextButton this[string buttonName]
        {
            // SingleOrDefault returns null when no button has the name and throws
            // InvalidOperationException when two or more share it, so names must be unique within
            // the list.
            get { return this.SingleOrDefault(b => b.Name == buttonName); }
        }

        #endregion

        #region Public Instance Methods

        #region Draw method

        public void Draw(Surface surface)
        {
            foreach (TextButton button in this)
            {
                button.Draw(surface);
            }
        }

        #endregion

        #region Activate method

        public void Activate()
        {
            foreach (TextButton button in this)
            {
                button.Activate();
            }
        }

        #endregion

        #region Deactivate method

        public void Deactivate()
        {
            foreach (TextButton button in this)
            {
                button.Deactivate();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. With disposing true, every button is
        /// disposed before the list is emptied, so the buttons must not be used afterwards.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                foreach (TextButton button in this)
                {
                    button.Dispose();
                }
                this.Clear();
            }
            disposed = true;
        }

        /// <summary>
        /// Releases all resources used by this TextButtonCollection.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion

        #endregion
    }
}
