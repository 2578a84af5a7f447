/*
 * Locks an upgrade button once the chosen upgrade's level in the player data reaches 15, disabling
 * it, hiding its label and coin icon and recolouring its upgrade icon. A "ResetUpgrades" event
 * undoes all of this. Awake caches the child components and subscribes, and OnDestroy
 * unsubscribes. Update polls the level every frame.
 */
using Pribetor.UtilityBelt.Event;
using UnityEngine.UI;

namespace Pribetor.WW
{
      using System;
      using UnityEngine;

      [RequireComponent(typeof(Button))]
      public class DeactivateOnMaxLevel : MonoBehaviour
      {
            /// <summary>
            /// Selects which of the player's four level fields Update checks; any other value makes
            /// Update throw ArgumentOutOfRangeException on every frame.
            /// </summary>
            [SerializeField]
            private Upgrades _upgrade;

            private Button _button;

            private Text _text;
            private Image[] _images;

            public Upgrades Upgrade
            {
                  get { return _upgrade; }
                  set { _upgrade = value; }
            }

            private void Awake ( )
            {
                  _button = GetComponent<Button>();
                  _text = GetComponentInChildren<Text>();
                  // The search also covers this object's own Image, and by default it skips
                  // children that are inactive at Awake, so such icons are never toggled later.
                  _images = GetComponentsInChildren<Image>();

                  // Removed again in OnDestroy so the shared manager stops calling a destroyed
                  // button.
                  EventManager.Instance["ResetUpgrades"].OnEvent += ResetButtons;
            }

            private void OnDestroy ( )
            {
                  EventManager.Instance["ResetUpgrades"].OnEvent -= ResetButtons;
            }

            /// <summary>
            /// Reverses Update's lock; icons are found by their exact GameObject name, and the
            /// upgrade icon is set back to opaque white.
            /// </summary>
            private void ResetButtons ( )
            {
                  _button.interactable = true;
                  _text.gameObject.SetActive( true );

                  foreach ( var image in _images )
                  {
                        if ( image.name.Equals( "CoinIcon" ) )
                              image.gameObject.SetActive( true );
                        else if ( image.name.Equals( "UpgradeIcon" ) )
                              image.color = new Color32( 255, 255, 255, 255 );
                  }
            }

            private void Update ( )
            {
                  // The threshold is 15 for each case: a ManaLevel of 14 returns early, while 15
                  // falls through to the lock. The interactable check makes the lock run once
                  // until a reset.
                  switch ( _upgrade )
                  {
                        case Upgrades.Mana:
                              if ( Player.Instance.PlayerData.ManaLevel < 15 || !_button.interactable )
                                    return;
                              break;
                        case Upgrades.Vertical:
                              if ( Player.Instance.PlayerData.VerticalLevel < 15 || !_button.interactable )
                                    return;
                              break;
                        case Upgrades.Boost:
                              if ( Player.Instance.PlayerData.BoostLevel < 15 || !_button.interactable )
                                    return;
                              break;
                        case Upgrades.Regen:
                              if ( Player.Instance.PlayerData.RegenLevel < 15 || !_button.interactable )
                                    return;
                              break;
                        default:
                              throw new ArgumentOutOfRangeException( );
                  }
                  _button.interactable = false;
                  _text.gameObject.SetActive( false );

                  for ( var i = 0; i < _images.Length; i++ )
                  {
                        if ( _images[i].name.Equals( "CoinIcon" ) )
                              _images[i].gameObject.SetActive( false );
                        else if ( _images[i].name.Equals( "UpgradeIcon" ) )
                              _images[i].color = new Color32( 255, 223, 0, 255 );
                  }
            }
      }
}
