/*
 * On every load, including postbacks, reads all VallaliaPost rows through plain ADO.NET rather
 * than the Entities context, collecting them into tours ordered by PostId. The post with the
 * highest PostId becomes currentTour and the remaining posts become otherTours, protected fields
 * the page markup can read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebApplication3
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        protected IList<VallaliaPost> tours;
        protected VallaliaPost currentTour;
        protected List<VallaliaPost> otherTours;
        protected void Page_Load(object sender, EventArgs e)
        {
            tours = new List<VallaliaPost>();

            // connection string
            var con = ConfigurationManager.AppSettings["SqlServerConn"];
            // The connection string comes from the appSettings key SqlServerConn, not from the
            // connectionStrings entry used by Entities.
            using (SqlConnection conn = new SqlConnection(con))
            {
                // command
                string query = @"SELECT PostId,Title,ImgUrl,Conclude,PostUrl
                                     FROM VallaliaPost order by PostId;
                                     ";
                SqlCommand cmd = new SqlCommand(query, conn);

                // open 
                conn.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        VallaliaPost post = new VallaliaPost();
                        // Ordinals follow the SELECT column order, and GetString throws on a NULL
                        // value, so every string column must be non-null.
                        post.PostId = reader.GetInt32(0);
                        post.Title = reader.GetString(1);
                        post.ImgUrl = reader.GetString(2);
                        post.Conclude = reader.GetString(3);
                        post.PostUrl = reader.GetString(4);
                        tours.Add(post);
                    }

                }
                reader.Close();
                conn.Close();

                // Picks the highest PostId: for example, ids 1, 3 and 7 give 7, which leaves 1 and
                // 3 for otherTours.
                currentTour = tours.OrderBy(o => o.PostId).LastOrDefault();
                otherTours = tours.Where(o => o.PostId != currentTour.PostId).ToList();
            }
        }
    }
}
