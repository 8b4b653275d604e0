/*
 * Checks card art and card drawing on a started scene from TestScene.Started: SpriteManager loads
 * one sprite per id at start, setSprite sets the image and, when asked, the id, and setEnnemyHand
 * draws bytes into one opponent's slots.
 */
using System.Linq;
using GlobalsTF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CardTests
{
    [Fact]
    public void GameStartLoadsTheArtOfEveryCardIdAndNoneOutOfRange()
    {
        TestScene.Started();
        for (int i = 0; i <= gVars.maxCards; i++)
        {
            // Each sprite is named by its id's digits, 0 through 51.
            Assert.Equal(i.ToString(), SpriteManager.getSpriteCard(i).name);
        }
        // Ids out of range at both ends give null, not an exception.
        Assert.Null(SpriteManager.getSpriteCard(-1));
        Assert.Null(SpriteManager.getSpriteCard(gVars.maxCards + 1));
    }

    [Fact]
    public void setSpriteShowsTheImageOnlyWithASpriteAndSetsTheIdWhenAsked()
    {
        GameScene scene = TestScene.Started();
        Card card = scene.hands.leftHand.handCards[0].GetComponent<Cardp>().associedCard;
        Image image = card.GetComponent<Image>();
        SpriteManager.setSprite(image, 7);
        Assert.Equal(7, card.idCard);
        Assert.Same(SpriteManager.getSpriteCard(7), image.sprite);
        Assert.True(image.enabled);
        SpriteManager.setSprite(image, 255);
        Assert.Equal(255, card.idCard);
        Assert.Null(image.sprite);
        Assert.False(image.enabled);
        // With false the sprite changes but idCard keeps 255, and the image, hidden by 255, stays
        // disabled.
        SpriteManager.setSprite(image, 9, false);
        Assert.Equal(255, card.idCard);
        Assert.Same(SpriteManager.getSpriteCard(9), image.sprite);
        Assert.False(image.enabled);
        SpriteManager.setSprite(image, 10, true);
        Assert.Equal(10, card.idCard);
    }

    [Fact]
    public void setEnnemyHandDrawsTheCardsInThatOpponentsSlots()
    {
        GameScene scene = TestScene.Started();
        scene.opponentInfos.setEnnemyHand(new byte[] { 3, 255, 12, 40, 7, 9 }, target.top);
        Card[] cards = scene.hands.topHand.handCards.Select(slot => slot.GetComponent<Cardp>().associedCard).ToArray();
        // Six bytes, five slots: 9 is dropped, and 255 leaves its card hidden.
        Assert.Equal(new[] { 3, 255, 12, 40, 7 }, cards.Select(card => card.idCard));
        Assert.Equal(new[] { true, false, true, true, true }, cards.Select(card => card.GetComponent<Image>().enabled));
        Assert.Same(SpriteManager.getSpriteCard(12), cards[2].GetComponent<Image>().sprite);
        Assert.All(cards, card => Assert.Equal(card.cardp.transform.position, card.transform.position));

        // target.none draws no hand: top keeps 3 and the other hands keep the default id 0.
        scene.opponentInfos.setEnnemyHand(new byte[] { 5 }, target.none);
        Assert.Equal(3, cards[0].idCard);
        Assert.All(new[] { scene.hands.leftHand, scene.hands.rightHand }, hand => Assert.Equal(0, hand.handCards[0].GetComponent<Cardp>().associedCard.idCard));

        // A slot with no card is passed over and the next slot is still drawn.
        scene.hands.topHand.handCards[0].GetComponent<Cardp>().associedCard = null;
        scene.opponentInfos.setEnnemyHand(new byte[] { 5, 6 }, target.top);
        // Byte i goes to slot i even when an earlier slot has no card.
        Assert.Equal(6, cards[1].idCard);
    }
}
